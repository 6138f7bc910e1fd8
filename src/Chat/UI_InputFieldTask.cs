/*
 * Task panel inside UI_InputField that binds its GList at child 1 and nothing else. The list's
 * entries are not cast to any item type here.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputFieldTask : GComponent
	{
		public const string URL = "ui://sevmwa33t7xj1r";

		public GList m_list;
		public static UI_InputFieldTask CreateInstance()
		{
			return (UI_InputFieldTask)UIPackage.CreateObject("Chat", "InputFieldTask");
		}

		public UI_InputFieldTask()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_list = (GList)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
