/*
 * Binds the "huodewupin" panel by position: an image, a text field, a loader, a group and a
 * UI_Btn_orange_3. It also binds transition 0 as t_bg_shan. Dispose unregisters notifications
 * before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_huodewupin : GComponent
	{
		public const string URL = "ui://5buhelmpsspwi8s";

		public GImage m_Img_shan;
		public GTextField m_title_laoshi;
		public GLoader m_icon_laoshi;
		public GGroup m_Img_teacher;
		public UI_Btn_orange_3 m_Btn_qd;
		public Transition t_bg_shan;
		public static UI_huodewupin CreateInstance()
		{
			return (UI_huodewupin)UIPackage.CreateObject("主界面", "huodewupin");
		}
		public UI_huodewupin()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Children 0 and 2 are skipped. The bound indices 1 and 3 to 6 must match the
			// package's child order, or the casts throw.
			m_Img_shan = (GImage)GetChildAt(1);
			m_title_laoshi = (GTextField)GetChildAt(3);
			m_icon_laoshi = (GLoader)GetChildAt(4);
			m_Img_teacher = (GGroup)GetChildAt(5);
			m_Btn_qd = (UI_Btn_orange_3)GetChildAt(6);
			t_bg_shan = GetTransitionAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
