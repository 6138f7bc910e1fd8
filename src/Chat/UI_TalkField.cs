/*
 * Message area of UI_ChatUI that binds its GList at child 1. Child 0 is unbound, and the list
 * entries are not typed here.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkField : GComponent
	{
		public const string URL = "ui://sevmwa33t7xj11";

		public GList m_list;
		public static UI_TalkField CreateInstance()
		{
			return (UI_TalkField)UIPackage.CreateObject("Chat", "TalkField");
		}

		public UI_TalkField()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_list = (GList)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
