/*
 * Wraps "home_school". Its one field, m_loader, holds a text field taken from child 1, not a
 * loader. Child 0 is left unbound. Dispose unregisters observers before the base dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_home_school : GComponent
	{
		public const string URL = "ui://5buhelmpven0i3n";

		public GTextField m_loader;
		public static UI_home_school CreateInstance()
		{
			return (UI_home_school)UIPackage.CreateObject("主界面", "home_school");
		}
		public UI_home_school()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_loader = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
