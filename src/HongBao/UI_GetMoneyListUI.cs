/*
 * Outer shell that wraps UI_GetMoneyListCom at child 1, with t_IN at transition 0 and t_OUT at
 * transition 1. Dispose removes the NotificationCenter observer before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_GetMoneyListUI : GComponent
    {
        public const string URL = "ui://4e681sndjqzy6";
        public UI_GetMoneyListCom m_com;
        public Transition t_IN;
        public Transition t_OUT;
        public static UI_GetMoneyListUI CreateInstance()
        {
            return (UI_GetMoneyListUI)UIPackage.CreateObject("红包", "GetMoneyListUI");
        }
        public UI_GetMoneyListUI()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound, and the cast throws unless child 1 is built as
            // UI_GetMoneyListCom.
            m_com = (UI_GetMoneyListCom)GetChildAt(1);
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
