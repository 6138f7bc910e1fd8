/*
 * Progress piece that UI_FamliyListItem binds as m_progress. It exposes a single GTextField at
 * child index 1 for callers to write into, and child 0 is unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_FamilyListProg : GComponent
	{
		public const string URL = "ui://sevmwa33dyms4e";

		public GTextField m_text;
		public static UI_FamilyListProg CreateInstance()
		{
			return (UI_FamilyListProg)UIPackage.CreateObject("Chat", "FamilyListProg");
		}

		public UI_FamilyListProg()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_text = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
