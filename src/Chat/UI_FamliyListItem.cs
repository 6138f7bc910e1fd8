/*
 * List row built as a GLabel whose ConstructFromXML binds the type controller and six children,
 * among them a UI_TalkBack_1 button, a progress piece and a check button. Child 1 has no field, so
 * the title sits at 0 and the name jumps to 2.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_FamliyListItem : GLabel
	{
		public const string URL = "ui://sevmwa33dyms4d";

		public Controller c_type;
		public GTextField m_title;
		public GTextField m_name;
		public UI_TalkBack_1 m_btn;
		public UI_FamilyListProg m_progress;
		public GTextField m_subTitle;
		public UI_FamilyListCheck m_select;
		public static UI_FamliyListItem CreateInstance()
		{
			return (UI_FamliyListItem)UIPackage.CreateObject("Chat", "FamliyListItem");
		}

		public UI_FamliyListItem()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_title = (GTextField)GetChildAt(0);
			m_name = (GTextField)GetChildAt(2);
			m_btn = (UI_TalkBack_1)GetChildAt(3);
			m_progress = (UI_FamilyListProg)GetChildAt(4);
			m_subTitle = (GTextField)GetChildAt(5);
			// This is the last bound child, so any child added after index 6 in the editor gets no
			// field.
			m_select = (UI_FamilyListCheck)GetChildAt(6);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
