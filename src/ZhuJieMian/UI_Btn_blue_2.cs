/*
 * Binds a packaged button's controller, image, icon loader and three transitions to fields and
 * detaches from the shared notification center on disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
    public class UI_Btn_blue_2 : GButton
    {
        public const string URL = "ui://5buhelmpka5ri7z";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_blue_2 CreateInstance()
        {
            // The cast assumes the package creates this class for that item; otherwise it throws
            // InvalidCastException.
            return (UI_Btn_blue_2)UIPackage.CreateObject("主界面", "Btn_blue_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            m_icon = (GLoader)GetChildAt(1);
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
            t_tishi = GetTransitionAt(2);
        }

        public override void Dispose()
        {
            // Removing the observer first keeps the center from notifying an object being torn
            // down.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
