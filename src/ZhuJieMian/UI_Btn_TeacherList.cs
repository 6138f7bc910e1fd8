/*
 * Wraps a packaged component holding an icon loader, a graph and a nested text component, binding
 * them by child index and detaching from the notification center on disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
    public class UI_Btn_TeacherList : GComponent
    {
        public const string URL = "ui://5buhelmpwet2ia9";

        public GLoader m_Img_icon;
        public GGraph m_Img_effect;
        public UI_home_text m_text_speak;

        public static UI_Btn_TeacherList CreateInstance()
        {
            return (UI_Btn_TeacherList)UIPackage.CreateObject("主界面", "Btn_TeacherList");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_icon = (GLoader)GetChildAt(0);
            m_Img_effect = (GGraph)GetChildAt(1);
            // This child must itself be created as the nested text type, or the cast throws.
            m_text_speak = (UI_home_text)GetChildAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
