/*
 * Panel that binds only its GList at child index 1 and leaves child 0 unbound. Entries are created
 * by the list itself and are not typed here.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputFieldEmoji : GComponent
	{
		public const string URL = "ui://sevmwa33nwbk1s";

		public GList m_list;
		public static UI_InputFieldEmoji CreateInstance()
		{
			return (UI_InputFieldEmoji)UIPackage.CreateObject("Chat", "InputFieldEmoji");
		}

		public UI_InputFieldEmoji()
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
