/*
 * Wraps the outer view around a UI_Guoguanhongbao panel at child 1 and an extra close button at
 * child 2, and exposes transitions 0 and 1 as t_IN and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_GuoguanhongbaoUI : GComponent
	{
		public UI_Guoguanhongbao m_com;
		public UI_Btn_gbhongbao_4 m_btn_close_banner;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndui5k3y";

		public static UI_GuoguanhongbaoUI CreateInstance()
		{
			return (UI_GuoguanhongbaoUI)UIPackage.CreateObject("红包","GuoguanhongbaoUI");
		}

		public UI_GuoguanhongbaoUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This cast succeeds only if UI_Guoguanhongbao was registered for the nested resource
			// before this view is created.
			m_com = (UI_Guoguanhongbao)GetChildAt(1);
			m_btn_close_banner = (UI_Btn_gbhongbao_4)GetChildAt(2);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
