/*
 * Wraps the WaitUI component of the AllGlobal package. It caches no children, so it only gives a
 * typed CreateInstance and a Dispose that unregisters this object from the default
 * NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
    public class UI_WaitUI : GComponent
    {
        public const string URL = "ui://76o4yqjukuiw0";

        public static UI_WaitUI CreateInstance()
        {
			return (UI_WaitUI)UIPackage.CreateObject("AllGlobal", "WaitUI");
		}

        public UI_WaitUI()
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
