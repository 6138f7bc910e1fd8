/*
 * Creates a component from the package, binding a UI_liangshiyiyou child at index 1 and
 * transitions 0 and 1. Dispose removes the instance from the notification center before base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Teacher : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zicz";

        public UI_liangshiyiyou m_com;
        public Transition t_open;
        public Transition t_close;

        public static UI_Tanc_Teacher CreateInstance()
        {
            return (UI_Tanc_Teacher)UIPackage.CreateObject("主界面", "Tanc_Teacher");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This binding relies on the package creating child 1 as UI_liangshiyiyou. Child 0 is
            // left unbound.
            m_com = (UI_liangshiyiyou)GetChildAt(1);
            t_open = GetTransitionAt(0);
            t_close = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
