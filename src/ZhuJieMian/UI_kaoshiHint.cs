/*
 * Wraps the "kaoshiHint" dialog. ConstructFromXML binds a close button at child 2, a title text at
 * child 5 and a confirm-style UI_Btn_orange_3 at child 6. The other children are not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_kaoshiHint : GComponent
	{
		public const string URL = "ui://5buhelmpka5ri6x";

		public UI_Btn_Close m_Btn_close;
		public GTextField m_Text_wz_title;
		public UI_Btn_orange_3 m_btn_sure;
		public static UI_kaoshiHint CreateInstance()
		{
			return (UI_kaoshiHint)UIPackage.CreateObject("主界面", "kaoshiHint");
		}
		public UI_kaoshiHint()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Btn_close = (UI_Btn_Close)GetChildAt(2);
			m_Text_wz_title = (GTextField)GetChildAt(5);
			m_btn_sure = (UI_Btn_orange_3)GetChildAt(6);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
