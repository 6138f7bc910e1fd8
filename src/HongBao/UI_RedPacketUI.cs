/*
 * Wraps a view holding a UI_RedPacketCom at child 1, with transitions 0 and 1 exposed as t_IN and
 * t_OUT. Child 0 is not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_RedPacketUI : GComponent
	{
		public UI_RedPacketCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndjqzyc";

		public static UI_RedPacketUI CreateInstance()
		{
			return (UI_RedPacketUI)UIPackage.CreateObject("红包","RedPacketUI");
		}

		public UI_RedPacketUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_RedPacketCom)GetChildAt(1);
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
