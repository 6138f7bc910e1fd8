/*
 * Wraps "list_teacher". It binds loader child 2 as m_icon and text field child 3 as m_Text_list_5;
 * children 0 and 1 are not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_list_teacher : GComponent
	{
		public const string URL = "ui://5buhelmpq1sfi5t";

		public GLoader m_icon;
		public GTextField m_Text_list_5;
		public static UI_list_teacher CreateInstance()
		{
			return (UI_list_teacher)UIPackage.CreateObject("主界面", "list_teacher");
		}
		public UI_list_teacher()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_icon = (GLoader)GetChildAt(2);
			m_Text_list_5 = (GTextField)GetChildAt(3);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
