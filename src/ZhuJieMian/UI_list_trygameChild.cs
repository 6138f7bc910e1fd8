/*
 * GLabel row wrapper. It binds child 0 as an image, 1 as a name text, 3 as a UI_trygame_tili, 4 as
 * a loader, 5 as a UI_Btn_orange_small and 6 as a text field. Child 2 is skipped, so these indices
 * differ from UI_list_mianfeitili's even where the field names match.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_list_trygameChild : GLabel
	{
		public const string URL = "ui://5buhelmpxfjbico";

		public GImage m_List_State_finish;
		public GTextField m_Text_list_name;
		public UI_trygame_tili m_text_award;
		public GLoader m_icon;
		public UI_Btn_orange_small m_Btn_quwan;
		public GTextField m_text_lingqu;
		public static UI_list_trygameChild CreateInstance()
		{
			return (UI_list_trygameChild)UIPackage.CreateObject("主界面", "list_trygameChild");
		}
		public UI_list_trygameChild()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_List_State_finish = (GImage)GetChildAt(0);
			m_Text_list_name = (GTextField)GetChildAt(1);
			m_text_award = (UI_trygame_tili)GetChildAt(3);
			m_icon = (GLoader)GetChildAt(4);
			m_Btn_quwan = (UI_Btn_orange_small)GetChildAt(5);
			m_text_lingqu = (GTextField)GetChildAt(6);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
