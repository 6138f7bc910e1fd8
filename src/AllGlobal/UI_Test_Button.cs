/*
 * Wraps a button from the AllGlobal package. CreateInstance builds it through UIPackage, and
 * ConstructFromXML then caches its first controller and first child image. Dispose removes this
 * object from the default NotificationCenter before the base disposal runs.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
    public class UI_Test_Button : GButton
    {
        public Controller c_button;
        public GImage m_icon;

        public const string URL = "ui://76o4yqjukuiw1";

        public static UI_Test_Button CreateInstance()
        {
			return (UI_Test_Button)UIPackage.CreateObject("AllGlobal", "Test_Button");
		}
		
        public UI_Test_Button()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            c_button = GetControllerAt(0);
            // The cast throws if child 0 is not a GImage, so the package layout must keep the icon
            // first.
            m_icon = (GImage)GetChildAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
