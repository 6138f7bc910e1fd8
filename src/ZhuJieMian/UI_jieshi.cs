/*
 * Wraps "jieshi". ConstructFromXML binds children 2 to 5 as a nested UI_jieshiwenzi, two button
 * wrappers and a GList, leaving children 0 and 1 unbound. Each cast needs the package to create
 * that exact class at that index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_jieshi : GComponent
	{
		public const string URL = "ui://5buhelmpq74ri4y";

		public UI_jieshiwenzi m_Com_title;
		public UI_Btn_blue_1 m_Btn_share;
		public UI_Btn_Close m_Btn_close;
		public GList m_exp_list;
		public static UI_jieshi CreateInstance()
		{
			return (UI_jieshi)UIPackage.CreateObject("主界面", "jieshi");
		}
		public UI_jieshi()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Com_title = (UI_jieshiwenzi)GetChildAt(2);
			m_Btn_share = (UI_Btn_blue_1)GetChildAt(3);
			m_Btn_close = (UI_Btn_Close)GetChildAt(4);
			m_exp_list = (GList)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
