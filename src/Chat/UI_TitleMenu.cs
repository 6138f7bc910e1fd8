/*
 * Button held as m_btn_menu in UI_Title that binds nothing of its own, so all its behavior comes
 * from GButton.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TitleMenu : GButton
	{
		public const string URL = "ui://sevmwa33t7xj16";

		public static UI_TitleMenu CreateInstance()
		{
			return (UI_TitleMenu)UIPackage.CreateObject("Chat", "TitleMenu");
		}

		public UI_TitleMenu()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
