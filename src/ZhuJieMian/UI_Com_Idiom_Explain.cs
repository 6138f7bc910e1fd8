/*
 * Creates a component from the package with two text fields, bound as children 0 and 1. Dispose
 * detaches the instance from the notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Com_Idiom_Explain : GComponent
    {
        public const string URL = "ui://5buhelmpgaeuicu";

        public GTextField m_title;
        public GTextField m_Text_wz_2;

        public static UI_Com_Idiom_Explain CreateInstance()
        {
            return (UI_Com_Idiom_Explain)UIPackage.CreateObject("主界面", "Com_Idiom_Explain");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both casts require text fields at these indexes. Reordering the layout throws here
            // or swaps which text m_title holds.
            m_title = (GTextField)GetChildAt(0);
            m_Text_wz_2 = (GTextField)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
