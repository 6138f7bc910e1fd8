/*
 * Wraps a panel that binds one controller, a close button at child 1, two action buttons at
 * children 6 and 8, a money text at child 7 and one entry transition. Children 0 and 2 to 5 are
 * not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_cunqian_1 : GComponent
	{
		public Controller c_type;
		public UI_Btn_guanbi2 m_Btn_guanbi;
		public UI_Btn_cunqian_1 m_Btn_lingqu;
		public GTextField m_Text_money;
		public UI_Btn_cunqian_3 m_Btn_getlingqu;
		public Transition t_IN;
		public const string URL = "ui://4e681sndjzl83j";

		public static UI_cunqian_1 CreateInstance()
		{
			return (UI_cunqian_1)UIPackage.CreateObject("红包","cunqian_1");
		}

		public UI_cunqian_1()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Takes the first controller defined on the component. Changing its selected page
			// switches the layout's controller-driven states; no code here does that.
			c_type = GetControllerAt(0);
			m_Btn_guanbi = (UI_Btn_guanbi2)GetChildAt(1);
			m_Btn_lingqu = (UI_Btn_cunqian_1)GetChildAt(6);
			m_Text_money = (GTextField)GetChildAt(7);
			m_Btn_getlingqu = (UI_Btn_cunqian_3)GetChildAt(8);
			t_IN = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
