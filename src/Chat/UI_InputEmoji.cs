/*
 * Button with no extra bindings, placed in UI_InputFieldEdit as m_emoji. ConstructFromXML only
 * forwards to the base, so GButton's own setup still runs.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_InputEmoji : GButton
	{
		public const string URL = "ui://sevmwa33t7xj1b";

		public static UI_InputEmoji CreateInstance()
		{
			return (UI_InputEmoji)UIPackage.CreateObject("Chat", "InputEmoji");
		}

		public UI_InputEmoji()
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
