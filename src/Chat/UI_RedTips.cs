/*
 * Badge built on GLabel and used as m_red in UI_InputTaskItem. It exposes the GTextField at child
 * 1, and child 0 is unbound and must keep its place.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_RedTips : GLabel
	{
		public const string URL = "ui://sevmwa33t7xjv";

		public GTextField m_title;
		public static UI_RedTips CreateInstance()
		{
			return (UI_RedTips)UIPackage.CreateObject("Chat", "RedTips");
		}

		public UI_RedTips()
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
