/*
 * Two-field wrapper for "jieshiwenzi". Text field child 0 goes to m_title and child 1 to m_pinyin.
 * UI_jieshi holds an instance of this class as its m_Com_title.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_jieshiwenzi : GComponent
	{
		public const string URL = "ui://5buhelmpq74ri4z";

		public GTextField m_title;
		public GTextField m_pinyin;
		public static UI_jieshiwenzi CreateInstance()
		{
			return (UI_jieshiwenzi)UIPackage.CreateObject("主界面", "jieshiwenzi");
		}
		public UI_jieshiwenzi()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_title = (GTextField)GetChildAt(0);
			m_pinyin = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
