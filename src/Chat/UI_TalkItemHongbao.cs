/*
 * Message bubble binding that caches the c_type controller, two background images, two text
 * fields, a GGraph child, a UI_Click child and two transitions. Children 5 and 6 are unbound, so
 * the UI_Click child is read at index 7.
 */
using AllGlobal;
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkItemHongbao : GComponent
	{
		public const string URL = "ui://sevmwa33lxd22x";

		public Controller c_type;
		public GImage m_bg0;
		public GImage m_bg1;
		public GTextField m_text1;
		public GTextField m_text2;
		public GGraph m_click;
		public UI_Click m_guide;
		public Transition t_init;
		public Transition t_flip;
		public static UI_TalkItemHongbao CreateInstance()
		{
			return (UI_TalkItemHongbao)UIPackage.CreateObject("Chat", "TalkItemHongbao");
		}

		public UI_TalkItemHongbao()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_bg0 = (GImage)GetChildAt(0);
			m_bg1 = (GImage)GetChildAt(1);
			m_text1 = (GTextField)GetChildAt(2);
			m_text2 = (GTextField)GetChildAt(3);
			m_click = (GGraph)GetChildAt(4);
			m_guide = (UI_Click)GetChildAt(7);
			// Transitions are fetched by index like children, so t_init must stay first and t_flip
			// second in the editor's transition list.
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
