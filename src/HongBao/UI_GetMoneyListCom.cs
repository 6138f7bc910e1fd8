/*
 * Binds nine children of a 红包 package panel by index: a money text, several button types, a list
 * and a second text. The indices are 5, 11, 12, 13, 15, 18, 19, 20 and 22, and the gaps have no
 * fields. The panel stores one transition, t_IN. UI_GetMoneyListUI holds it as its child 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_GetMoneyListCom : GComponent
    {
        public const string URL = "ui://4e681sndjqzy7";
        public GTextField m_Text_money;
        public UI_Btn_BingdingWeiChart m_btn_bindwechat;
        public UI_Btn_tixianjilu m_btn_inrecord;
        public UI_Btn_fanhui m_btn_back;
        public GList m_list;
        public UI_Btn_agree m_btn_agree;
        public UI_Btn_Jiesuanxieyi m_btn_agreement;
        public UI_Btn_lijitixian m_btn_extract;
        public GTextField m_rmb;
        public Transition t_IN;
        public static UI_GetMoneyListCom CreateInstance()
        {
            return (UI_GetMoneyListCom)UIPackage.CreateObject("红包", "GetMoneyListCom");
        }
        public UI_GetMoneyListCom()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Each index must match the editor's child order. Inserting a child before index 22
            // would shift the later casts, and they would throw on the first type that no longer
            // fits.
            m_Text_money = (GTextField)GetChildAt(5);
            m_btn_bindwechat = (UI_Btn_BingdingWeiChart)GetChildAt(11);
            m_btn_inrecord = (UI_Btn_tixianjilu)GetChildAt(12);
            m_btn_back = (UI_Btn_fanhui)GetChildAt(13);
            m_list = (GList)GetChildAt(15);
            m_btn_agree = (UI_Btn_agree)GetChildAt(18);
            m_btn_agreement = (UI_Btn_Jiesuanxieyi)GetChildAt(19);
            m_btn_extract = (UI_Btn_lijitixian)GetChildAt(20);
            m_rmb = (GTextField)GetChildAt(22);
            // Only transition 0 is read here, so this panel has no t_OUT field; the wrapping
            // UI_GetMoneyListUI stores its own in and out transitions.
            t_IN = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
