/*
 * Wraps "home_text". ConstructFromXML binds child 1 as the m_title text field and transition 0 as
 * t_speakdata. Both lookups are by index, so they depend on the order set in the package.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_home_text : GComponent
	{
		public const string URL = "ui://5buhelmpven0i3p";

		public GTextField m_title;
		public Transition t_speakdata;
		public static UI_home_text CreateInstance()
		{
			return (UI_home_text)UIPackage.CreateObject("主界面", "home_text");
		}
		public UI_home_text()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_title = (GTextField)GetChildAt(1);
			t_speakdata = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
