/*
 * Wraps "liangshiyiyou". ConstructFromXML binds a GList at child 4, a close button at 5, a hint
 * image at 6 and a text field at 7; children 0 to 3 stay unbound. Dispose unregisters observers
 * before the base dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_liangshiyiyou : GComponent
	{
		public const string URL = "ui://5buhelmpq1sfi5o";

		public GList m_List_lsyy;
		public UI_Btn_Close m_Btn_close;
		public GImage m_Img_text_hint;
		public GTextField m_Text_guanka_1;
		public static UI_liangshiyiyou CreateInstance()
		{
			return (UI_liangshiyiyou)UIPackage.CreateObject("主界面", "liangshiyiyou");
		}
		public UI_liangshiyiyou()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_List_lsyy = (GList)GetChildAt(4);
			m_Btn_close = (UI_Btn_Close)GetChildAt(5);
			m_Img_text_hint = (GImage)GetChildAt(6);
			m_Text_guanka_1 = (GTextField)GetChildAt(7);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
