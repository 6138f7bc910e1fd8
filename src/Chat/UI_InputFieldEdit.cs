/*
 * Edit bar binding: the type controller plus an emoji button, two send buttons, a task button and
 * the text input. Children 0, 2 and 5 stay unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputFieldEdit : GComponent
	{
		public const string URL = "ui://sevmwa33t7xj1q";

		public Controller c_type;
		public UI_InputEmoji m_emoji;
		public UI_InputSend m_send;
		public UI_InputAdd m_task;
		public UI_InputSend m_send2;
		public GTextInput m_input;
		public static UI_InputFieldEdit CreateInstance()
		{
			return (UI_InputFieldEdit)UIPackage.CreateObject("Chat", "InputFieldEdit");
		}

		public UI_InputFieldEdit()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_emoji = (UI_InputEmoji)GetChildAt(1);
			m_send = (UI_InputSend)GetChildAt(3);
			m_task = (UI_InputAdd)GetChildAt(4);
			// This is a second UI_InputSend at child 6, separate from m_send at child 3, and each
			// has its own c_can controller.
			m_send2 = (UI_InputSend)GetChildAt(6);
			m_input = (GTextInput)GetChildAt(7);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
