/*
 * Wraps a view whose child 1 is a UI_minemoney_2 panel, with transitions 0 and 1 exposed as t_IN
 * and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_MyRecordUI : GComponent
	{
		public UI_minemoney_2 m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndui5k4f";

		public static UI_MyRecordUI CreateInstance()
		{
			// UIPackage.CreateObject returns null when the named package or item is not found.
			// Casting null succeeds, so this returns null instead of throwing.
			return (UI_MyRecordUI)UIPackage.CreateObject("红包","MyRecordUI");
		}

		public UI_MyRecordUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_minemoney_2)GetChildAt(1);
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
