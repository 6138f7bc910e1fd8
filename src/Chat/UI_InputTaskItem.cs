/*
 * Task entry button that binds the c_fi controller, an icon loader, two title fields and a
 * UI_RedTips badge. Child 3 is skipped, so m_red sits at 4, while m_title and m_title_fi sit at 1
 * and 2.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputTaskItem : GButton
	{
		public const string URL = "ui://sevmwa33t7xj1o";

		public Controller c_fi;
		public GLoader m_loader;
		public GTextField m_title;
		public GTextField m_title_fi;
		public UI_RedTips m_red;
		public static UI_InputTaskItem CreateInstance()
		{
			return (UI_InputTaskItem)UIPackage.CreateObject("Chat", "InputTaskItem");
		}

		public UI_InputTaskItem()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_fi = GetControllerAt(0);
			m_loader = (GLoader)GetChildAt(0);
			m_title = (GTextField)GetChildAt(1);
			m_title_fi = (GTextField)GetChildAt(2);
			m_red = (UI_RedTips)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
