/*
 * Plain button with no bound children or controllers. UI_InputFieldEdit holds it as m_task, and
 * its behavior is GButton's.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputAdd : GButton
	{
		public const string URL = "ui://sevmwa33t7xj1f";

		public static UI_InputAdd CreateInstance()
		{
			return (UI_InputAdd)UIPackage.CreateObject("Chat", "InputAdd");
		}

		public UI_InputAdd()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
