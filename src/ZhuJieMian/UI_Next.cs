/*
 * Creates a component from the package and binds a graph and a text field as children 3 and 4.
 * Dispose detaches the instance from the notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Next : GComponent
    {
        public const string URL = "ui://5buhelmpi1uli2g";

        public GGraph m_icon;
        public GTextField m_title;

        public static UI_Next CreateInstance()
        {
            return (UI_Next)UIPackage.CreateObject("主界面", "Next");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 2 get no field. The field named m_icon is a GGraph, not a loader, so
            // it cannot load an icon URL.
            m_icon = (GGraph)GetChildAt(3);
            m_title = (GTextField)GetChildAt(4);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
