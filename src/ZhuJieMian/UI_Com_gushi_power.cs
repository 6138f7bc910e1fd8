/*
 * Creates a component item from the package and binds one text field. Dispose removes the instance
 * from the notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Com_gushi_power : GComponent
    {
        public const string URL = "ui://5buhelmpsspwi94";

        public GTextField m_title;

        public static UI_Com_gushi_power CreateInstance()
        {
            return (UI_Com_gushi_power)UIPackage.CreateObject("主界面", "Com_gushi_power");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The title is child 1. Child 0 has no field, so inserting a child before it shifts
            // this binding.
            m_title = (GTextField)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
