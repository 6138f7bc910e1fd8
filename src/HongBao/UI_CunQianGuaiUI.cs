/*
 * Outer shell that wraps a UI_cunqian_1 at child 1 and stores transition 0 as t_IN and transition
 * 1 as t_OUT. Dispose unregisters from NotificationCenter first.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_CunQianGuaiUI : GComponent
    {
        public const string URL = "ui://4e681sndui5k3r";
        public UI_cunqian_1 m_com;
        public Transition t_IN;
        public Transition t_OUT;
        public static UI_CunQianGuaiUI CreateInstance()
        {
            return (UI_CunQianGuaiUI)UIPackage.CreateObject("红包", "CunQianGuaiUI");
        }
        public UI_CunQianGuaiUI()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound, so the inner component is the second child in the layout.
            m_com = (UI_cunqian_1)GetChildAt(1);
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
