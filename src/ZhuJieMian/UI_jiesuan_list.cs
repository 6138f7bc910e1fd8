/*
 * Wraps "jiesuan_list" with a single binding, text field child 1 as m_title; child 0 stays
 * unbound. Dispose removes notification observers before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_jiesuan_list : GComponent
	{
		public const string URL = "ui://5buhelmpven0i43";

		public GTextField m_title;
		public static UI_jiesuan_list CreateInstance()
		{
			return (UI_jiesuan_list)UIPackage.CreateObject("主界面", "jiesuan_list");
		}
		public UI_jiesuan_list()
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
