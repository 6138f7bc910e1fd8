/*
 * Head-icon wrapper. It binds loader child 1 to m_icon and text field child 3 to m_title.
 * UI_list_invite, UI_list_rank and UI_list_rank_me each embed it as a typed child, so its package
 * item must create this class.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_jiesuan_touxiang : GComponent
	{
		public const string URL = "ui://5buhelmpven0i4i";

		public GLoader m_icon;
		public GTextField m_title;
		public static UI_jiesuan_touxiang CreateInstance()
		{
			return (UI_jiesuan_touxiang)UIPackage.CreateObject("主界面", "jiesuan_touxiang");
		}
		public UI_jiesuan_touxiang()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_icon = (GLoader)GetChildAt(1);
			m_title = (GTextField)GetChildAt(3);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
