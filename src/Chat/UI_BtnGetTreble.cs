/*
 * Wraps the BtnGetTreble button of the Chat package. It caches no children, so it only gives a
 * typed CreateInstance and a Dispose that unregisters this object from the default
 * NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_BtnGetTreble : GButton
    {
        public const string URL = "ui://sevmwa33lxd238";

        public static UI_BtnGetTreble CreateInstance()
        {
			return (UI_BtnGetTreble)UIPackage.CreateObject("Chat", "BtnGetTreble");
		}

        public UI_BtnGetTreble()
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
