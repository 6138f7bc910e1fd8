/*
 * Button used twice in UI_Title, as m_btn_warn1 and m_btn_warn2. It binds nothing, and each
 * instance is built on its own from the same package item.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TitleWarn : GButton
	{
		public const string URL = "ui://sevmwa33t7xj17";

		public static UI_TitleWarn CreateInstance()
		{
			return (UI_TitleWarn)UIPackage.CreateObject("Chat", "TitleWarn");
		}

		public UI_TitleWarn()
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
