/*
 * Wraps a view holding a UI_RedPacketDetailsCom at child 1, with transitions 0 and 1 exposed as
 * t_IN and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_RedPacketDetailsUI : GComponent
	{
		public UI_RedPacketDetailsCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndjqzye";

		public static UI_RedPacketDetailsUI CreateInstance()
		{
			return (UI_RedPacketDetailsUI)UIPackage.CreateObject("红包","RedPacketDetailsUI");
		}

		public UI_RedPacketDetailsUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The nested cast needs UI_RedPacketDetailsCom to be registered for that child's
			// resource before this view is built.
			m_com = (UI_RedPacketDetailsCom)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
