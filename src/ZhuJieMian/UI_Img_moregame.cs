/*
 * Creates a button from the package and binds its controller, background image, loader icon and
 * three transitions by index. Dispose removes the instance from the notification center and then
 * disposes it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Img_moregame : GButton
    {
        public const string URL = "ui://5buhelmpnn63ic3";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Img_moregame CreateInstance()
        {
            return (UI_Img_moregame)UIPackage.CreateObject("主界面", "Img_moregame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            // A loader must sit at index 1, or this cast throws during construction.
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
