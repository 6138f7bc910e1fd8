/*
 * Plain button whose ConstructFromXML adds nothing to GButton's setup. CreateInstance builds it
 * from the TitleAdd item of the Chat package.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_TitleAdd : GButton
	{
		public const string URL = "ui://sevmwa33t7xjq";

		public static UI_TitleAdd CreateInstance()
		{
			return (UI_TitleAdd)UIPackage.CreateObject("Chat", "TitleAdd");
		}

		public UI_TitleAdd()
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
