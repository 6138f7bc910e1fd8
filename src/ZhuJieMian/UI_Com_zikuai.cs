/*
 * Wraps a label item, built on GLabel, whose loader and text field are bound as children 0 and 1.
 * Dispose detaches the instance from the notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Com_zikuai : GLabel
    {
        public const string URL = "ui://5buhelmpsspwi8t";

        public GLoader m_icon;
        public GTextField m_title;

        public static UI_Com_zikuai CreateInstance()
        {
            return (UI_Com_zikuai)UIPackage.CreateObject("主界面", "Com_zikuai");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Four of these are bound inside UI_Com_story_zikuai. A layout change here affects
            // every one of them.
            m_icon = (GLoader)GetChildAt(0);
            m_title = (GTextField)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
