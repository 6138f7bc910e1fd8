/*
 * Wraps the "mianfeitili" panel. ConstructFromXML binds GList child 4 and close button child 5,
 * leaving children 0 to 3 unbound. Dispose removes notification observers before calling the base
 * dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_mianfeitili : GComponent
	{
		public const string URL = "ui://5buhelmpnwv3iag";

		public GList m_List_mianfei;
		public UI_Btn_Close m_Btn_close;
		public static UI_mianfeitili CreateInstance()
		{
			return (UI_mianfeitili)UIPackage.CreateObject("主界面", "mianfeitili");
		}
		public UI_mianfeitili()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_List_mianfei = (GList)GetChildAt(4);
			m_Btn_close = (UI_Btn_Close)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
