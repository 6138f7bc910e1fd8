/*
 * Title bar binding for UI_ChatUI: the c_title controller plus a back button, a title text, a menu
 * button and two warn buttons at children 1 to 5. Child 0 is unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_Title : GComponent
	{
		public const string URL = "ui://sevmwa33t7xj1c";

		public Controller c_title;
		public UI_TalkBack m_btn_back;
		public GTextField m_title;
		public UI_TitleMenu m_btn_menu;
		public UI_TitleWarn m_btn_warn1;
		public UI_TitleWarn m_btn_warn2;
		public static UI_Title CreateInstance()
		{
			return (UI_Title)UIPackage.CreateObject("Chat", "Title");
		}

		public UI_Title()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_title = GetControllerAt(0);
			m_btn_back = (UI_TalkBack)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
			m_btn_menu = (UI_TitleMenu)GetChildAt(3);
			// The two warn buttons at 4 and 5 share the UI_TitleWarn class but are distinct
			// objects.
			m_btn_warn1 = (UI_TitleWarn)GetChildAt(4);
			m_btn_warn2 = (UI_TitleWarn)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
