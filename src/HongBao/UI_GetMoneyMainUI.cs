/*
 * Outer shell that wraps UI_GetMoneyMainCom at child 1 and stores transition 0 as t_IN and
 * transition 1 as t_OUT. Dispose unregisters from NotificationCenter before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_GetMoneyMainUI : GComponent
    {
        public const string URL = "ui://4e681sndjqzy2";
        public UI_GetMoneyMainCom m_com;
        public Transition t_IN;
        public Transition t_OUT;
        public static UI_GetMoneyMainUI CreateInstance()
        {
            return (UI_GetMoneyMainUI)UIPackage.CreateObject("红包", "GetMoneyMainUI");
        }
        public UI_GetMoneyMainUI()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 has no field, so the inner panel is the second child; its own t_IN is
            // separate from the shell's transitions.
            m_com = (UI_GetMoneyMainCom)GetChildAt(1);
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
