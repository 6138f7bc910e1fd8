/*
 * Head frame used by UI_TalkItemLink as m_head, exposing a GLoader at child 1. The layout keeps an
 * unbound child at 0, which the index accounts for.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkItemHead : GComponent
	{
		public const string URL = "ui://sevmwa33lxd22p";

		public GLoader m_loader;
		public static UI_TalkItemHead CreateInstance()
		{
			return (UI_TalkItemHead)UIPackage.CreateObject("Chat", "TalkItemHead");
		}

		public UI_TalkItemHead()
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
