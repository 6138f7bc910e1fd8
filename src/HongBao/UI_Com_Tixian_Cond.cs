/*
 * Binds six children of a 红包 package panel by index. Children 0 and 5 are left unbound. Child 3 is
 * a nested UI_Com_Tixian_Prog, and child 6 is a graph with a text at child 7. UI_Com_Tixian_List
 * holds this panel as its child 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_Tixian_Cond : GComponent
    {
        public const string URL = "ui://4e681sndambp2z";
        public GTextField m_text_huoyue;
        public GTextField m_text_jindu;
        public UI_Com_Tixian_Prog m_progress;
        public GTextField m_text_prog;
        public GGraph m_btn_bg0;
        public GTextField m_btn_title;
        public static UI_Com_Tixian_Cond CreateInstance()
        {
            return (UI_Com_Tixian_Cond)UIPackage.CreateObject("红包", "Com_Tixian_Cond");
        }
        public UI_Com_Tixian_Cond()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The index jumps from 4 to 6 below because child 5 has no field, so the numbers must
            // match the editor layout exactly.
            m_text_huoyue = (GTextField)GetChildAt(1);
            m_text_jindu = (GTextField)GetChildAt(2);
            m_progress = (UI_Com_Tixian_Prog)GetChildAt(3);
            m_text_prog = (GTextField)GetChildAt(4);
            m_btn_bg0 = (GGraph)GetChildAt(6);
            m_btn_title = (GTextField)GetChildAt(7);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
