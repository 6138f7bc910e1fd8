using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    /// <summary>
    /// Outer shell that wraps UI_ClockInTaskCom at child 0. It stores two transitions for the
    /// shell's animations. Dispose unregisters from NotificationCenter first.
    /// </summary>
    public class UI_ClockInTaskUI : GComponent
    {
        public const string URL = "ui://4e681sndjqzyg";
        public UI_ClockInTaskCom m_com;
        public Transition t_IN;
        public Transition t_OUT;
        public static UI_ClockInTaskUI CreateInstance()
        {
            return (UI_ClockInTaskUI)UIPackage.CreateObject("红包", "ClockInTaskUI");
        }
        public UI_ClockInTaskUI()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_com = (UI_ClockInTaskCom)GetChildAt(0);
            // The transitions are taken by position, so t_IN is transition 0 and t_OUT is
            // transition 1 in the editor.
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
