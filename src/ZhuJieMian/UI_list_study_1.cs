/*
 * Study-list row wrapper. Children 0 to 2 are three state images (finish, next, later), and
 * children 3 and 4 are the name and hint texts. The three images share one type, so a reorder
 * among them swaps states without any exception.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_list_study_1 : GComponent
	{
		public const string URL = "ui://5buhelmpq1sfi5g";

		public GImage m_List_State_finish;
		public GImage m_List_State_next;
		public GImage m_List_State_later;
		public GTextField m_Text_list_name;
		public GTextField m_Text_list_hint;
		public static UI_list_study_1 CreateInstance()
		{
			return (UI_list_study_1)UIPackage.CreateObject("主界面", "list_study_1");
		}
		public UI_list_study_1()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_List_State_finish = (GImage)GetChildAt(0);
			m_List_State_next = (GImage)GetChildAt(1);
			m_List_State_later = (GImage)GetChildAt(2);
			m_Text_list_name = (GTextField)GetChildAt(3);
			m_Text_list_hint = (GTextField)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
