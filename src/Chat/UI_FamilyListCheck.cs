/*
 * Check button for list rows that exposes only its first controller as c_button. Its other
 * behavior comes from GButton, and UI_FamliyListItem holds one as m_select.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_FamilyListCheck : GButton
	{
		public const string URL = "ui://sevmwa33dyms4f";

		public Controller c_button;
		public static UI_FamilyListCheck CreateInstance()
		{
			return (UI_FamilyListCheck)UIPackage.CreateObject("Chat", "FamilyListCheck");
		}

		public UI_FamilyListCheck()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
