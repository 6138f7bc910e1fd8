/*
 * Wraps a popup whose child at index 1 is a UI_cunqian_2 panel, with entry and exit transitions at
 * indices 0 and 1. Child 0 is left unbound, and the class adds nothing beyond binding and
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_GongxiHuodeUI : GComponent
	{
		public UI_cunqian_2 m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndui5k3u";

		public static UI_GongxiHuodeUI CreateInstance()
		{
			return (UI_GongxiHuodeUI)UIPackage.CreateObject("红包","GongxiHuodeUI");
		}

		public UI_GongxiHuodeUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_cunqian_2)GetChildAt(1);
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
