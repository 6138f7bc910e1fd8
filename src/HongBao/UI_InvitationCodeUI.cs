/*
 * Wraps a view that pairs a background graph at child 0 with a UI_InvitationCodeCom form at child
 * 1, and exposes transitions 0 and 1 as t_IN and t_OUT.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_InvitationCodeUI : GComponent
	{
		public GGraph m_bg;
		public UI_InvitationCodeCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndjqzy4";

		public static UI_InvitationCodeUI CreateInstance()
		{
			return (UI_InvitationCodeUI)UIPackage.CreateObject("红包","InvitationCodeUI");
		}

		public UI_InvitationCodeUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (GGraph)GetChildAt(0);
			// The nested cast requires UI_InvitationCodeCom to be registered for that child's
			// resource before this view is built.
			m_com = (UI_InvitationCodeCom)GetChildAt(1);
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
