/*
 * Outer shell that wraps UI_GetMoneyRecordCom at child 1, with t_IN at transition 0 and t_OUT at
 * transition 1. Dispose removes the NotificationCenter observer first.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_GetMoneyRecord : GComponent
    {
        public const string URL = "ui://4e681sndjqzy8";
        public UI_GetMoneyRecordCom m_com;
        public Transition t_IN;
        public Transition t_OUT;
        public static UI_GetMoneyRecord CreateInstance()
        {
            return (UI_GetMoneyRecord)UIPackage.CreateObject("红包", "GetMoneyRecord");
        }
        public UI_GetMoneyRecord()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The cast throws unless child 1 is built as UI_GetMoneyRecordCom, which is the class
            // shown below.
            m_com = (UI_GetMoneyRecordCom)GetChildAt(1);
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
