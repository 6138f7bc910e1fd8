/*
 * Typed wrapper for a button item that has a background image and a GLoader icon. CreateInstance
 * creates it from the package. ConstructFromXML binds the controller, children 0 and 1 and three
 * transitions. Dispose unhooks the instance from the notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_small : GButton
    {
        public const string URL = "ui://5buhelmpnwv3iav";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_small CreateInstance()
        {
            return (UI_Btn_orange_small)UIPackage.CreateObject("主界面", "Btn_orange_small");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            // Index 1 must hold a loader. If the package layout changes, this cast is where
            // construction fails.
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
