/*
 * Text bubble binding a background image at child 0 and a text field at child 1. Its transitions
 * t_init and t_flip sit at indices 0 and 1, the same layout as the hongbao and link bubbles.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkItemText : GComponent
	{
		public const string URL = "ui://sevmwa33lxd22r";

		public GImage m_bg;
		public GTextField m_text;
		public Transition t_init;
		public Transition t_flip;
		public static UI_TalkItemText CreateInstance()
		{
			return (UI_TalkItemText)UIPackage.CreateObject("Chat", "TalkItemText");
		}

		public UI_TalkItemText()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (GImage)GetChildAt(0);
			m_text = (GTextField)GetChildAt(1);
			t_init = GetTransitionAt(0);
			t_flip = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
