/*
 * Wraps a form that binds a confirm button at child 2 and a text input at child 4. Children 0, 1
 * and 3 stay unbound, and nothing in this class reads or checks the input's text.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_InvitationCodeCom : GComponent
	{
		public UI_Btn_xianetixian m_btn_enter;
		public GTextInput m_input;
		public const string URL = "ui://4e681sndjqzy5";

		public static UI_InvitationCodeCom CreateInstance()
		{
			return (UI_InvitationCodeCom)UIPackage.CreateObject("红包","InvitationCodeCom");
		}

		public UI_InvitationCodeCom()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_btn_enter = (UI_Btn_xianetixian)GetChildAt(2);
			m_input = (GTextInput)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
