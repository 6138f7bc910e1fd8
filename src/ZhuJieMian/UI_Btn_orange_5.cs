/*
 * CreateInstance creates this button from the package, and ConstructFromXML then binds one
 * controller, one image and three transitions by index. Dispose removes the instance from the
 * default notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_5 : GButton
    {
        public const string URL = "ui://5buhelmpsspwi97";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_5 CreateInstance()
        {
            // The cast succeeds only if the package builds this item as this class. A null result
            // passes through as null, and any other type throws.
            return (UI_Btn_orange_5)UIPackage.CreateObject("主界面", "Btn_orange_5");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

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
