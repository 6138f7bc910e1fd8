/*
 * Button that embeds a UI_FamilyHead at child 0 and a title at child 1, and caches controller 0 as
 * c_key. The UI_FamilyHead cast needs that class registered as its item's extension too.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_FamilyHeadItem : GButton
	{
		public const string URL = "ui://sevmwa33dyms49";

		public Controller c_key;
		public UI_FamilyHead m_head;
		public GTextField m_title;
		public static UI_FamilyHeadItem CreateInstance()
		{
			return (UI_FamilyHeadItem)UIPackage.CreateObject("Chat", "FamilyHeadItem");
		}

		public UI_FamilyHeadItem()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_key = GetControllerAt(0);
			m_head = (UI_FamilyHead)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
