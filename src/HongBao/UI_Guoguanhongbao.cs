/*
 * Wraps a panel that binds one controller, a title loader, four buttons of different types, a
 * title text field and a guide marker from child indices 2 and 4 to 9, plus one entry transition.
 * It is embedded by UI_GuoguanhongbaoUI at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_Guoguanhongbao : GComponent
	{
		public Controller c_type;
		public GLoader m_title;
		public UI_Btn_gbhongbao_1 m_btn_open;
		public UI_Btn_gbhongbao_lingqu m_btn_open_1;
		public UI_Btn_gbhongbao_2 m_btn_close_chaping;
		public UI_Btn_gbhongbao_3 m_btn_close;
		public GTextField m_title_text;
		public AllGlobal.UI_Click m_guide;
		public Transition t_IN;
		public const string URL = "ui://4e681sndui5k3z";

		public static UI_Guoguanhongbao CreateInstance()
		{
			return (UI_Guoguanhongbao)UIPackage.CreateObject("红包","Guoguanhongbao");
		}

		public UI_Guoguanhongbao()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction has to come first, because GetControllerAt, GetChildAt and
			// GetTransitionAt read the children and transitions it builds from the XML.
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_title = (GLoader)GetChildAt(2);
			m_btn_open = (UI_Btn_gbhongbao_1)GetChildAt(4);
			m_btn_open_1 = (UI_Btn_gbhongbao_lingqu)GetChildAt(5);
			m_btn_close_chaping = (UI_Btn_gbhongbao_2)GetChildAt(6);
			m_btn_close = (UI_Btn_gbhongbao_3)GetChildAt(7);
			m_title_text = (GTextField)GetChildAt(8);
			// UI_Click belongs to the AllGlobal namespace, so this cast needs
			// AllGlobalBinder.BindAll to have registered it first.
			m_guide = (AllGlobal.UI_Click)GetChildAt(9);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
