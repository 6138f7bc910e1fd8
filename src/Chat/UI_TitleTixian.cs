/*
 * Button that binds one GTextField at child index 3. The three earlier children are unbound, so
 * adding a child before it breaks the cast.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TitleTixian : GButton
	{
		public const string URL = "ui://sevmwa33t7xjm";

		public GTextField m_title;
		public static UI_TitleTixian CreateInstance()
		{
			return (UI_TitleTixian)UIPackage.CreateObject("Chat", "TitleTixian");
		}

		public UI_TitleTixian()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(3);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
