/*
 * Creates a component from the package and binds a nested UI_jieshi at child 1 and two transitions
 * in order. Dispose unhooks the instance from the notification center before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Explain : GComponent
    {
        public const string URL = "ui://5buhelmpq1sfi56";

        public UI_jieshi m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_Tanc_Explain CreateInstance()
        {
            return (UI_Tanc_Explain)UIPackage.CreateObject("主界面", "Tanc_Explain");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is not bound. The nested item must be created as UI_jieshi, or this cast
            // throws.
            m_com = (UI_jieshi)GetChildAt(1);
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
