/*
 * Root chat screen binding. After CreateInstance, ConstructFromXML maps children 1 to 5 to the
 * title bar, message list, input area and two pop-up pieces, and child 0 has no field.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_ChatUI : GComponent
	{
		public const string URL = "ui://sevmwa33t7xjx";

		public UI_Title m_Title;
		public UI_TalkField m_TalkField;
		public UI_InputField m_InputField;
		public UI_PopCounting m_PopCounting;
		public UI_PopRed m_PopRed;
		public static UI_ChatUI CreateInstance()
		{
			return (UI_ChatUI)UIPackage.CreateObject("Chat", "ChatUI");
		}

		public UI_ChatUI()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			// This call must come first, because it builds the children and controllers that
			// GetChildAt reads.
			base.ConstructFromXML(xml);

			m_Title = (UI_Title)GetChildAt(1);
			m_TalkField = (UI_TalkField)GetChildAt(2);
			m_InputField = (UI_InputField)GetChildAt(3);
			m_PopCounting = (UI_PopCounting)GetChildAt(4);
			m_PopRed = (UI_PopRed)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
