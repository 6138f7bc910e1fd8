/*
 * Creates a component from the package, binding a UI_shibai child at index 1 and transitions 0 and
 * 1. Dispose removes the instance from the notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Fail : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zicv";

        public UI_shibai m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_Tanc_Fail CreateInstance()
        {
            return (UI_Tanc_Fail)UIPackage.CreateObject("主界面", "Tanc_Fail");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast depends on the package creating child 1 as UI_shibai. Child 0 stays
            // unbound.
            m_com = (UI_shibai)GetChildAt(1);
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
