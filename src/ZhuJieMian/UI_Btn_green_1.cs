/*
 * Binds a packaged button's controller, image, icon loader and three transitions to fields, and
 * unhooks it from the shared notification center when disposed.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
    public class UI_Btn_green_1 : GButton
    {
        public const string URL = "ui://5buhelmpka5ri75";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_green_1 CreateInstance()
        {
            return (UI_Btn_green_1)UIPackage.CreateObject("主界面", "Btn_green_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Base construction runs first so the children, controllers and transitions exist
            // before they are fetched by index.
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            m_icon = (GLoader)GetChildAt(1);
            // Transitions are bound by position, 0 to 2, in the declared field order.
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
