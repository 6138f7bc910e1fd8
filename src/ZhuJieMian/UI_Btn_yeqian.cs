/*
 * Binds a button item's controller, background image, loader icon and three transitions after
 * package construction. Dispose removes the instance from the notification center before base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_yeqian : GButton
    {
        public const string URL = "ui://5buhelmpq1sfi6m";

        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_yeqian CreateInstance()
        {
            return (UI_Btn_yeqian)UIPackage.CreateObject("主界面", "Btn_yeqian");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            // The icon is child 3. Children 1 and 2 exist in the layout but get no field, so they
            // can be reached only through GetChildAt or by name.
            m_icon = (GLoader)GetChildAt(3);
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
