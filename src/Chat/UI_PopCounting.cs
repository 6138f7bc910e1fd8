/*
 * Pop-up piece of UI_ChatUI whose three text children, 1 to 3, are cast to GRichTextField rather
 * than GTextField. They must stay rich text in the editor or the casts throw, and child 0 is
 * unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_PopCounting : GComponent
	{
		public const string URL = "ui://sevmwa33t7xj18";

		public GRichTextField m_text_title;
		public GRichTextField m_text_left;
		public GRichTextField m_text_right;
		public static UI_PopCounting CreateInstance()
		{
			return (UI_PopCounting)UIPackage.CreateObject("Chat", "PopCounting");
		}

		public UI_PopCounting()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_text_title = (GRichTextField)GetChildAt(1);
			m_text_left = (GRichTextField)GetChildAt(2);
			m_text_right = (GRichTextField)GetChildAt(3);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
