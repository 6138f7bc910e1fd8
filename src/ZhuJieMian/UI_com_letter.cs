/*
 * Wraps "com_letter". After the base builds the children from XML, ConstructFromXML binds graph
 * child 0 to m_m_back and graph child 1 to m_effect. Dispose unregisters notifications first.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_com_letter : GComponent
	{
		public const string URL = "ui://5buhelmpfquyidb";

		public GGraph m_m_back;
		public GGraph m_effect;
		public static UI_com_letter CreateInstance()
		{
			return (UI_com_letter)UIPackage.CreateObject("主界面", "com_letter");
		}
		public UI_com_letter()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_m_back = (GGraph)GetChildAt(0);
			m_effect = (GGraph)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
