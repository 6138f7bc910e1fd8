/*
 * Same pattern as the other orange buttons, plus a GLoader icon. CreateInstance asks the package
 * for the item. ConstructFromXML binds the controller, two children and three transitions by index
 * after base construction. Dispose detaches the instance from the notification center and then
 * disposes it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_3 : GButton
    {
        public const string URL = "ui://5buhelmpq1sfi5h";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_3 CreateInstance()
        {
            return (UI_Btn_orange_3)UIPackage.CreateObject("主界面", "Btn_orange_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            // The icon must be the second child, index 1. An element of another type there makes
            // the cast throw InvalidCastException.
            m_icon = (GLoader)GetChildAt(1);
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
