/*
 * Wraps one button item from the package in typed fields. CreateInstance builds the item. Base
 * construction from package data then lets ConstructFromXML fill the controller, image and three
 * transitions by index. Dispose removes the instance from the default notification center before
 * base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_2 : GButton
    {
        public const string URL = "ui://5buhelmpven0i4j";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_2 CreateInstance()
        {
            return (UI_Btn_orange_2)UIPackage.CreateObject("主界面", "Btn_orange_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each binding is positional. If the item's controllers, children or transitions are
            // reordered in the package, these fields pick up other objects, or the GImage cast
            // throws.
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
