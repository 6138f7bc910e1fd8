/*
 * Button with no bound children, used as m_btn_back in UI_Title. Everything beyond the base setup
 * comes from GButton.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkBack : GButton
	{
		public const string URL = "ui://sevmwa33t7xjz";

		public static UI_TalkBack CreateInstance()
		{
			return (UI_TalkBack)UIPackage.CreateObject("Chat", "TalkBack");
		}

		public UI_TalkBack()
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
