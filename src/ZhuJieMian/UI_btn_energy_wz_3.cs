/*
 * Wrapper for "btn_energy_wz_3" with no child fields. Its constructor and ConstructFromXML add
 * nothing to the base. Dispose drops this object's notification registrations before the base
 * teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_btn_energy_wz_3 : GComponent
	{
		public const string URL = "ui://5buhelmppploic0";

		public static UI_btn_energy_wz_3 CreateInstance()
		{
			return (UI_btn_energy_wz_3)UIPackage.CreateObject("主界面", "btn_energy_wz_3");
		}
		public UI_btn_energy_wz_3()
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
