/*
 * Wraps "qiuxue" with the same index layout as UI_mianfeitili: a GList at child 4 and a
 * UI_Btn_Close at child 5. Dispose unregisters from the default notification center first.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_qiuxue : GComponent
	{
		public const string URL = "ui://5buhelmpq1sfi57";

		public GList m_List_qx;
		public UI_Btn_Close m_Btn_close;
		public static UI_qiuxue CreateInstance()
		{
			return (UI_qiuxue)UIPackage.CreateObject("主界面", "qiuxue");
		}
		public UI_qiuxue()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_List_qx = (GList)GetChildAt(4);
			m_Btn_close = (UI_Btn_Close)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
