/*
 * Creates a component from the package, binding a UI_gongnengkaiqi child at index 1 and
 * transitions 0 and 1. Dispose detaches the instance from the notification center before
 * disposing.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_Unopened : GComponent
    {
        public const string URL = "ui://5buhelmpq74ri54";

        public UI_gongnengkaiqi m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_Tanc_Unopened CreateInstance()
        {
            return (UI_Tanc_Unopened)UIPackage.CreateObject("主界面", "Tanc_Unopened");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast throws unless child 1 is created as UI_gongnengkaiqi.
            m_com = (UI_gongnengkaiqi)GetChildAt(1);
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
