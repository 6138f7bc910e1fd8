/*
 * Container for the input area that binds three panels at indices 0 to 2: the edit bar, the task
 * list panel and the emoji list panel. All three indices are used, so inserting a child before
 * them shifts every cast.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputField : GComponent
	{
		public const string URL = "ui://sevmwa33t7xj10";

		public UI_InputFieldEdit m_edit;
		public UI_InputFieldTask m_task;
		public UI_InputFieldEmoji m_emoji;
		public static UI_InputField CreateInstance()
		{
			return (UI_InputField)UIPackage.CreateObject("Chat", "InputField");
		}

		public UI_InputField()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_edit = (UI_InputFieldEdit)GetChildAt(0);
			m_task = (UI_InputFieldTask)GetChildAt(1);
			m_emoji = (UI_InputFieldEmoji)GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
