/*
 * Wraps a panel that binds one controller, a list at child 4, a close button at child 5 and one
 * entry transition. It shares the UI_Btn_mine_2 close button type with UI_minemoney_1 and is
 * embedded by UI_MyRecordUI at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_minemoney_2 : GComponent
	{
		public Controller c_type;
		public GList m_list;
		public UI_Btn_mine_2 m_Btn_guanbi;
		public Transition t_IN;
		public const string URL = "ui://4e681sndui5k4g";

		public static UI_minemoney_2 CreateInstance()
		{
			return (UI_minemoney_2)UIPackage.CreateObject("红包","minemoney_2");
		}

		public UI_minemoney_2()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_list = (GList)GetChildAt(4);
			m_Btn_guanbi = (UI_Btn_mine_2)GetChildAt(5);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
