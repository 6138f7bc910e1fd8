/*
 * Binds the children of a 红包 package panel to typed fields by their index. Children 0 and 4 are
 * not bound. Child 6 is a nested UI_Com_daka and child 7 is a group. UI_ClockInTaskUI holds this
 * panel as its child 0.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_ClockInTaskCom : GComponent
    {
        public const string URL = "ui://4e681sndjqzyh";
        public GImage m_finishTip;
        public GTextField m_text1;
        public GTextField m_test2;
        public GTextField m_dayCount;
        public UI_Com_daka m_daka;
        public GGroup m_dakajindu;
        public static UI_ClockInTaskCom CreateInstance()
        {
            return (UI_ClockInTaskCom)UIPackage.CreateObject("红包", "ClockInTaskCom");
        }
        public UI_ClockInTaskCom()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The indices follow the editor's child order and are sparse, so adding or moving a
            // child in the layout shifts them and breaks the casts below.
            m_finishTip = (GImage)GetChildAt(1);
            m_text1 = (GTextField)GetChildAt(2);
            m_test2 = (GTextField)GetChildAt(3);
            m_dayCount = (GTextField)GetChildAt(5);
            m_daka = (UI_Com_daka)GetChildAt(6);
            m_dakajindu = (GGroup)GetChildAt(7);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
