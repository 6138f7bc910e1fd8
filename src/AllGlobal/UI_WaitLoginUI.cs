/*
 * Wraps the WaitLoginUI component of the AllGlobal package. It caches no children, so it only
 * gives a typed CreateInstance and a Dispose that unregisters this object from the default
 * NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
    public class UI_WaitLoginUI : GComponent
    {
        public const string URL = "ui://76o4yqjutyy54q";

        public static UI_WaitLoginUI CreateInstance()
        {
			return (UI_WaitLoginUI)UIPackage.CreateObject("AllGlobal", "WaitLoginUI");
		}

        public UI_WaitLoginUI()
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
