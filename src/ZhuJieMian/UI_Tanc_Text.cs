/*
 * Creates a component from the package and binds a UI_kaoshiHint child at index 1 plus two
 * transitions in order. Dispose unhooks the instance from the notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Text : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zicy";

        public UI_kaoshiHint m_com;
        public Transition t_open;
        public Transition t_close;

        public static UI_Tanc_Text CreateInstance()
        {
            return (UI_Tanc_Text)UIPackage.CreateObject("主界面", "Tanc_Text");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 has no field. Reordering the layout breaks this cast or binds the wrong
            // child.
            m_com = (UI_kaoshiHint)GetChildAt(1);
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
