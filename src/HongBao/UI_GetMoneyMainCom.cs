/*
 * Binds children 5 through 13 of a 红包 package panel in order. They are a text, a UI_Com_tx_head, a
 * back button, a group, three UI_Btn_xianetixian buttons and the two copy panels
 * UI_Com_tixianfuzhi_1 and UI_Com_tixianfuzhi_2. Children 0 to 4 are not bound. The panel stores
 * one transition, t_IN, and UI_GetMoneyMainUI holds it as its child 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_GetMoneyMainCom : GComponent
    {
        public const string URL = "ui://4e681sndjqzy3";
        public GTextField m_txje;
        public UI_Com_tx_head m_touxiang;
        public UI_Btn_fanhui m_btn_back;
        public UI_Btn_xianetixian m_btn_extract;
        public GGroup m_topUI;
        public UI_Btn_xianetixian m_btn_InInvtationCode;
        public UI_Com_tixianfuzhi_1 m_lifeCode;
        public UI_Com_tixianfuzhi_2 m_rightCode;
        public UI_Btn_xianetixian m_btn_inInvteFriend;
        public Transition t_IN;
        public static UI_GetMoneyMainCom CreateInstance()
        {
            return (UI_GetMoneyMainCom)UIPackage.CreateObject("红包", "GetMoneyMainCom");
        }
        public UI_GetMoneyMainCom()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_txje = (GTextField)GetChildAt(5);
            m_touxiang = (UI_Com_tx_head)GetChildAt(6);
            m_btn_back = (UI_Btn_fanhui)GetChildAt(7);
            // Children 8, 10 and 13 all share the UI_Btn_xianetixian type, so only their index
            // tells these three buttons apart.
            m_btn_extract = (UI_Btn_xianetixian)GetChildAt(8);
            // Child 9 is a group, and the group's members are also children of this component.
            m_topUI = (GGroup)GetChildAt(9);
            m_btn_InInvtationCode = (UI_Btn_xianetixian)GetChildAt(10);
            m_lifeCode = (UI_Com_tixianfuzhi_1)GetChildAt(11);
            m_rightCode = (UI_Com_tixianfuzhi_2)GetChildAt(12);
            m_btn_inInvteFriend = (UI_Btn_xianetixian)GetChildAt(13);
            // Transition 0 is the only one read here; the out animation lives on the wrapping
            // UI_GetMoneyMainUI.
            t_IN = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
