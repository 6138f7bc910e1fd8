/*
 * Component whose single bound child is a GLoader at index 1, used as the head inside
 * UI_FamilyHeadItem. If the editor reorders children, the cast in ConstructFromXML throws.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_FamilyHead : GComponent
	{
		public const string URL = "ui://sevmwa33dyms4a";

		public GLoader m_loader;
		public static UI_FamilyHead CreateInstance()
		{
			return (UI_FamilyHead)UIPackage.CreateObject("Chat", "FamilyHead");
		}

		public UI_FamilyHead()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_loader = (GLoader)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
