/*
 * Row wrapper built on GLabel. It binds all ten children 0 to 9: a finish image, a name text, a
 * nested UI_mianfei_tili, a loader, five buttons and a text field. Dispose removes notification
 * observers before the base dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_list_mianfeitili : GLabel
	{
		public const string URL = "ui://5buhelmpnwv3ias";

		public GImage m_List_State_finish;
		public GTextField m_Text_list_name;
		public UI_mianfei_tili m_text_award;
		public GLoader m_icon;
		public UI_Btn_orange_small m_Btn_lingqu;
		public UI_Btn_orange_small m_Btn_tianjia;
		public UI_Btn_orange_small m_Btn_yaoqing;
		public UI_Btn_orange_small m_Btn_shoucang;
		public UI_Btn_orange_small m_Btn_quwan;
		public GTextField m_text_lingqu;
		public static UI_list_mianfeitili CreateInstance()
		{
			return (UI_list_mianfeitili)UIPackage.CreateObject("主界面", "list_mianfeitili");
		}
		public UI_list_mianfeitili()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_List_State_finish = (GImage)GetChildAt(0);
			m_Text_list_name = (GTextField)GetChildAt(1);
			m_text_award = (UI_mianfei_tili)GetChildAt(2);
			m_icon = (GLoader)GetChildAt(3);
			// All five buttons share the UI_Btn_orange_small type and differ only by index 4 to 8.
			// A reorder in the package would bind the wrong button to each field without any cast
			// error.
			m_Btn_lingqu = (UI_Btn_orange_small)GetChildAt(4);
			m_Btn_tianjia = (UI_Btn_orange_small)GetChildAt(5);
			m_Btn_yaoqing = (UI_Btn_orange_small)GetChildAt(6);
			m_Btn_shoucang = (UI_Btn_orange_small)GetChildAt(7);
			m_Btn_quwan = (UI_Btn_orange_small)GetChildAt(8);
			m_text_lingqu = (GTextField)GetChildAt(9);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
