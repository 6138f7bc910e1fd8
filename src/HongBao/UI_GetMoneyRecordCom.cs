/*
 * Binds a list at child 1 and a UI_Btn_fanhui_black at child 4, leaving children 0, 2 and 3
 * unbound. The panel stores transition 0 as t_IN. UI_GetMoneyRecord holds it as its child 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_GetMoneyRecordCom : GComponent
    {
        public const string URL = "ui://4e681sndjqzy9";
        public GList m_list;
        public UI_Btn_fanhui_black m_btn_back;
        public Transition t_IN;
        public static UI_GetMoneyRecordCom CreateInstance()
        {
            return (UI_GetMoneyRecordCom)UIPackage.CreateObject("红包", "GetMoneyRecordCom");
        }
        public UI_GetMoneyRecordCom()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_list = (GList)GetChildAt(1);
            // The index jumps from 1 to 4 because children 2 and 3 have no fields, so the layout
            // order must keep the button fourth after the first.
            m_btn_back = (UI_Btn_fanhui_black)GetChildAt(4);
            t_IN = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
