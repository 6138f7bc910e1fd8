/*
 * Creates a component from the package, with a UI_huodewupin child at index 1 and two transitions
 * bound in order. Dispose detaches the instance from the notification center before disposing.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Get : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zid9";

        public UI_huodewupin m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_Tanc_Get CreateInstance()
        {
            return (UI_Tanc_Get)UIPackage.CreateObject("主界面", "Tanc_Get");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Only child 1 is bound. Its class must match UI_huodewupin, or construction throws
            // here.
            m_com = (UI_huodewupin)GetChildAt(1);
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
