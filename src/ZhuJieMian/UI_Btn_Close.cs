/*
 * Binds a packaged button to typed fields for its controller, image and three transitions, and
 * detaches it from a shared notification center on disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
    public class UI_Btn_Close : GButton
    {
        public const string URL = "ui://5buhelmpq1sfi55";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_Close CreateInstance()
        {
            return (UI_Btn_Close)UIPackage.CreateObject("主界面", "Btn_Close");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Fields are bound by index, so reordering children, controllers or transitions in the
            // layout breaks this mapping or makes a cast throw.
            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
            t_tishi = GetTransitionAt(2);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
