/*
 * Wraps the BtnGetNormal button of the Chat package. It caches no children, so it only gives a
 * typed CreateInstance and a Dispose that unregisters this object from the default
 * NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_BtnGetNormal : GButton
    {
        public const string URL = "ui://sevmwa33lxd237";

        public static UI_BtnGetNormal CreateInstance()
        {
			return (UI_BtnGetNormal)UIPackage.CreateObject("Chat", "BtnGetNormal");
		}

        public UI_BtnGetNormal()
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
