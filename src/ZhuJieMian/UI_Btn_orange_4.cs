/*
 * Binds a button item's controller, background image and three transitions to public fields once
 * the package has built it. Dispose unhooks the instance from the notification center before
 * disposing.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_4 : GButton
    {
        public const string URL = "ui://5buhelmpka5ri8g";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_4 CreateInstance()
        {
            return (UI_Btn_orange_4)UIPackage.CreateObject("主界面", "Btn_orange_4");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // These fields stay null until this override runs. An instance made with a plain
            // constructor, without package data, leaves them null.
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
