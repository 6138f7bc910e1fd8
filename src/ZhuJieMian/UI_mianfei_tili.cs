/*
 * Wraps "mianfei_tili", binding text field child 1 to m_title. UI_list_mianfeitili embeds this
 * class as its m_text_award child. Dispose unregisters observers before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_mianfei_tili : GComponent
	{
		public const string URL = "ui://5buhelmpnwv3iat";

		public GTextField m_title;
		public static UI_mianfei_tili CreateInstance()
		{
			return (UI_mianfei_tili)UIPackage.CreateObject("主界面", "mianfei_tili");
		}
		public UI_mianfei_tili()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
