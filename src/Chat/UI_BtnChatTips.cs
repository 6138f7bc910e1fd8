/*
 * Wraps the BtnChatTips button of the Chat package. It caches no children, so it only gives a
 * typed CreateInstance and a Dispose that unregisters this object from the default
 * NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_BtnChatTips : GButton
    {
        public const string URL = "ui://sevmwa33oicb4n";

        public static UI_BtnChatTips CreateInstance()
        {
			return (UI_BtnChatTips)UIPackage.CreateObject("Chat", "BtnChatTips");
		}

        public UI_BtnChatTips()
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
