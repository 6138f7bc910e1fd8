/*
 * Wraps a panel that binds one controller, a text field at child 2, a button at child 5, a close
 * button at child 6, an AllGlobal UI_Click guide at child 7 and one entry transition.
 * UI_GongxiHuodeUI embeds this panel at its child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_cunqian_2 : GComponent
	{
		public Controller c_type;
		public GTextField m_Text_sl;
		public UI_Btn_cunqian_2 m_Btn_lingqu;
		public UI_Btn_guanbi2 m_Btn_guanbi;
		public AllGlobal.UI_Click m_guide;
		public Transition t_IN;
		public const string URL = "ui://4e681sndjzl83m";

		public static UI_cunqian_2 CreateInstance()
		{
			return (UI_cunqian_2)UIPackage.CreateObject("红包","cunqian_2");
		}

		public UI_cunqian_2()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_Text_sl = (GTextField)GetChildAt(2);
			m_Btn_lingqu = (UI_Btn_cunqian_2)GetChildAt(5);
			m_Btn_guanbi = (UI_Btn_guanbi2)GetChildAt(6);
			// This cast needs AllGlobalBinder.BindAll to have registered UI_Click first.
			m_guide = (AllGlobal.UI_Click)GetChildAt(7);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
