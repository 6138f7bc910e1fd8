/*
 * Creates a component from the package and binds a UI_qiuxue child at index 1 and two transitions
 * by position. Dispose detaches the instance from the notification center before disposing.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Study : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zicx";

        public UI_qiuxue m_com;
        public Transition t_open;
        public Transition t_close;

        public static UI_Tanc_Study CreateInstance()
        {
            return (UI_Tanc_Study)UIPackage.CreateObject("主界面", "Tanc_Study");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The nested wrapper's own fields are set by its ConstructFromXML, not here.
            m_com = (UI_qiuxue)GetChildAt(1);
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
