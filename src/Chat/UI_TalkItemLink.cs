/*
 * Link message bubble binding a background, a UI_TalkItemHead, a title, a description, a loader,
 * bottom text, a GGraph and a UI_Click child. It also binds the init and flip transitions at
 * indices 0 and 1. Children 5 and 6 have no field, so m_bottom reads index 7.
 */
using AllGlobal;
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkItemLink : GComponent
	{
		public const string URL = "ui://sevmwa33lxd230";

		public GImage m_bg;
		public UI_TalkItemHead m_head;
		public GTextField m_title;
		public GTextField m_desc;
		public GLoader m_loader;
		public GTextField m_bottom;
		public GGraph m_click;
		public UI_Click m_guide;
		public Transition t_init;
		public Transition t_flip;
		public static UI_TalkItemLink CreateInstance()
		{
			return (UI_TalkItemLink)UIPackage.CreateObject("Chat", "TalkItemLink");
		}

		public UI_TalkItemLink()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bg = (GImage)GetChildAt(0);
			m_head = (UI_TalkItemHead)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
			m_desc = (GTextField)GetChildAt(3);
			m_loader = (GLoader)GetChildAt(4);
			m_bottom = (GTextField)GetChildAt(7);
			// Child 8 must stay a graph shape in the editor, or this GGraph cast throws.
			m_click = (GGraph)GetChildAt(8);
			m_guide = (UI_Click)GetChildAt(9);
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
