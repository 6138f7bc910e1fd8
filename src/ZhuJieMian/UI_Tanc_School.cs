/*
 * Creates a component from the package, binding a UI_xuefu child at index 1 and transitions 0 and
 * 1 as t_open and t_close. Dispose unhooks the instance from the notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Tanc_School : GComponent
    {
        public const string URL = "ui://5buhelmpqy9zicw";

        public UI_xuefu m_com;
        public Transition t_open;
        public Transition t_close;

        public static UI_Tanc_School CreateInstance()
        {
            return (UI_Tanc_School)UIPackage.CreateObject("主界面", "Tanc_School");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 has no field. A child of another class at index 1 makes this cast throw.
            m_com = (UI_xuefu)GetChildAt(1);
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
