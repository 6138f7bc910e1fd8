/*
 * Wraps the WaitControlUI component of the AllGlobal package. It caches no children, so it only
 * gives a typed CreateInstance and a Dispose that unregisters this object from the default
 * NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
    public class UI_WaitControlUI : GComponent
    {
        public const string URL = "ui://76o4yqjuhsv84f";

        public static UI_WaitControlUI CreateInstance()
        {
			return (UI_WaitControlUI)UIPackage.CreateObject("AllGlobal", "WaitControlUI");
		}

        public UI_WaitControlUI()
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
