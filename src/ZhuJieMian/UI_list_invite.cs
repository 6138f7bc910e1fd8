/*
 * List-row wrapper that binds children 0 to 6 in order. It takes two background images, two
 * invite-state images, a nested UI_jiesuan_touxiang, a name text and a UI_yaoqing_energy.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_list_invite : GComponent
	{
		public const string URL = "ui://5buhelmpka5ri80";

		public GImage m_Img_bg_hui;
		public GImage m_Img_bg_liang;
		public GImage m_Img_HasInvite;
		public GImage m_Img_NotInvite;
		public UI_jiesuan_touxiang m_Img_headIcon;
		public GTextField m_Text_name;
		public UI_yaoqing_energy m_text_energy;
		public static UI_list_invite CreateInstance()
		{
			return (UI_list_invite)UIPackage.CreateObject("主界面", "list_invite");
		}
		public UI_list_invite()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Children 0 to 3 are all GImage. A reorder among them does not throw, but it silently
			// swaps which image each field controls.
			m_Img_bg_hui = (GImage)GetChildAt(0);
			m_Img_bg_liang = (GImage)GetChildAt(1);
			m_Img_HasInvite = (GImage)GetChildAt(2);
			m_Img_NotInvite = (GImage)GetChildAt(3);
			m_Img_headIcon = (UI_jiesuan_touxiang)GetChildAt(4);
			m_Text_name = (GTextField)GetChildAt(5);
			m_text_energy = (UI_yaoqing_energy)GetChildAt(6);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
