/*
 * Wraps one emoji cell whose only bound child is the loader at index 1. Index 0 is left unbound,
 * so the loader must stay second in the layout.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_Emoji : GComponent
	{
		public const string URL = "ui://sevmwa33nwbk1t";

		public GLoader m_loader;
		public static UI_Emoji CreateInstance()
		{
			return (UI_Emoji)UIPackage.CreateObject("Chat", "Emoji");
		}

		public UI_Emoji()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_loader = (GLoader)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
