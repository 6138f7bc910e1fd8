/*
 * Wraps a view whose child 1 is the UI_InviteFriendCom panel, with transitions 0 and 1 exposed as
 * t_IN and t_OUT. Child 0 stays unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_InviteFriendUI : GComponent
	{
		public UI_InviteFriendCom m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndjqzya";

		public static UI_InviteFriendUI CreateInstance()
		{
			return (UI_InviteFriendUI)UIPackage.CreateObject("红包","InviteFriendUI");
		}

		public UI_InviteFriendUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_InviteFriendCom)GetChildAt(1);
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
