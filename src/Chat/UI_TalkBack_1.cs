/*
 * Plain button held as m_btn in UI_FamliyListItem. Like UI_TalkBack it binds nothing, but its URL
 * names a separate package item.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkBack_1 : GButton
	{
		public const string URL = "ui://sevmwa3311stj4p";

		public static UI_TalkBack_1 CreateInstance()
		{
			return (UI_TalkBack_1)UIPackage.CreateObject("Chat", "TalkBack_1");
		}

		public UI_TalkBack_1()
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
