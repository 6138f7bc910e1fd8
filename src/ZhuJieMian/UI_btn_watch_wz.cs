/*
 * Wraps "btn_watch_wz" and binds no children. CreateInstance creates it by item name and casts the
 * result. Dispose unregisters observers and then calls the base dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_btn_watch_wz : GComponent
	{
		public const string URL = "ui://5buhelmpka5ri8h";

		public static UI_btn_watch_wz CreateInstance()
		{
			return (UI_btn_watch_wz)UIPackage.CreateObject("主界面", "btn_watch_wz");
		}
		public UI_btn_watch_wz()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
