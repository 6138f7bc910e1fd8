/*
 * Binds a packaged button with a single image, a controller and three transitions to fields, and
 * removes it from the shared notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
    public class UI_Btn_orange_1 : GButton
    {
        public const string URL = "ui://5buhelmpven0i3l";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_1 CreateInstance()
        {
            return (UI_Btn_orange_1)UIPackage.CreateObject("主界面", "Btn_orange_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Only one child is bound here; the cast throws if the first child is not a GImage.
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
