/*
 * Typed FairyGUI wrapper. CreateInstance builds the "body" item from its package and casts it.
 * ConstructFromXML binds graph children 0 and 1. Dispose unregisters from the default notification
 * center before the base teardown.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_body : GComponent
	{
		public const string URL = "ui://5buhelmpven0i3m";

		public GGraph m_graph;
		public GGraph m_effect;
		public static UI_body CreateInstance()
		{
			return (UI_body)UIPackage.CreateObject("主界面", "body");
		}
		public UI_body()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_graph = (GGraph)GetChildAt(0);
			m_effect = (GGraph)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
