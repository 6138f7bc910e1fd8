/*
 * System message card binding a time field, an icon loader, a title, two text fields, a count
 * field, two buttons, bottom text, an image and a group. Child 1 and children 11 and 12 are
 * unbound. Because of that gap the group is read at 13, while everything else sits between 0 and
 * 10.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TalkItemSystem : GComponent
	{
		public const string URL = "ui://sevmwa33lxd239";

		public GTextField m_time;
		public GLoader m_icon;
		public GTextField m_title;
		public GTextField m_text_h1;
		public GTextField m_text_c1;
		public GTextField m_text_num;
		public UI_BtnGetNormal m_btn_normal;
		public UI_BtnGetTreble m_btn_treble;
		public GTextField m_text_bottom;
		public GImage m_red;
		public GGroup m_getted;
		public static UI_TalkItemSystem CreateInstance()
		{
			return (UI_TalkItemSystem)UIPackage.CreateObject("Chat", "TalkItemSystem");
		}

		public UI_TalkItemSystem()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_time = (GTextField)GetChildAt(0);
			m_icon = (GLoader)GetChildAt(2);
			m_title = (GTextField)GetChildAt(3);
			m_text_h1 = (GTextField)GetChildAt(4);
			m_text_c1 = (GTextField)GetChildAt(5);
			m_text_num = (GTextField)GetChildAt(6);
			m_btn_normal = (UI_BtnGetNormal)GetChildAt(7);
			m_btn_treble = (UI_BtnGetTreble)GetChildAt(8);
			m_text_bottom = (GTextField)GetChildAt(9);
			m_red = (GImage)GetChildAt(10);
			// A FairyGUI group is itself an entry in the display list, which is why it has a child
			// index, and changing its visibility applies to its members.
			m_getted = (GGroup)GetChildAt(13);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
