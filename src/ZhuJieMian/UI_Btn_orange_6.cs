/*
 * Exposes a button item's controller, image and transitions as typed fields, set by index when the
 * package constructs it. Dispose detaches it from the notification center and then runs base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_6 : GButton
    {
        public const string URL = "ui://5buhelmppploic2";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_6 CreateInstance()
        {
            return (UI_Btn_orange_6)UIPackage.CreateObject("主界面", "Btn_orange_6");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            // t_toSmall, t_toNormal and t_tishi are simply transitions 0, 1 and 2. What each one
            // plays depends on that order in the package, not on the field name.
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
