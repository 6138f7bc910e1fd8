/*
 * Send button whose first controller is cached as c_can. UI_InputFieldEdit holds two instances,
 * and each runs ConstructFromXML separately, so each keeps its own controller.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputSend : GButton
	{
		public const string URL = "ui://sevmwa33t7xj1d";

		public Controller c_can;
		public static UI_InputSend CreateInstance()
		{
			return (UI_InputSend)UIPackage.CreateObject("Chat", "InputSend");
		}

		public UI_InputSend()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_can = GetControllerAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
