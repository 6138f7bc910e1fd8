/*
 * Plain wrapper for the "cloud" component, with no child bindings. Dispose removes it from the
 * default notification center before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_cloud : GComponent
	{
		public const string URL = "ui://5buhelmpven0i4s";

		public static UI_cloud CreateInstance()
		{
			return (UI_cloud)UIPackage.CreateObject("主界面", "cloud");
		}
		public UI_cloud()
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
