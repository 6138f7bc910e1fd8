/*
 * Button placed as m_PopRed in UI_ChatUI that binds one GTextField at child index 1. Child 0 is
 * unbound, so the text must stay second in the layout.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_PopRed : GButton
	{
		public const string URL = "ui://sevmwa33t7xj19";

		public GTextField m_title;
		public static UI_PopRed CreateInstance()
		{
			return (UI_PopRed)UIPackage.CreateObject("Chat", "PopRed");
		}

		public UI_PopRed()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
