/*
 * Binds a packaged button's controller, background image, icon loader, extra image and three
 * transitions to fields by index, then removes itself from the shared notification center when
 * disposed.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
    public class UI_Btn_blue_1 : GButton
    {
        public const string URL = "ui://5buhelmpven0i3j";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public GImage m_Img_redHint;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_blue_1 CreateInstance()
        {
            return (UI_Btn_blue_1)UIPackage.CreateObject("主界面", "Btn_blue_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child and transition indices count separately from zero, so child 2 and transition 2
            // are different objects; changing layout order shifts these bindings.
            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            m_icon = (GLoader)GetChildAt(1);
            m_Img_redHint = (GImage)GetChildAt(2);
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
