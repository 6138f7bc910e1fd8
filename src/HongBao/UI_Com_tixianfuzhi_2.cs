/*
 * Has the same bindings as UI_Com_tixianfuzhi_1: a UI_Btn_fuzhi at child 0 and a text at child 2.
 * UI_GetMoneyMainCom holds this component as its child 12, m_rightCode.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_tixianfuzhi_2 : GComponent
    {
        public const string URL = "ui://4e681sndwmrb2i";
        public UI_Btn_fuzhi m_btn_copy;
        public GTextField m_code;
        public static UI_Com_tixianfuzhi_2 CreateInstance()
        {
            return (UI_Com_tixianfuzhi_2)UIPackage.CreateObject("红包", "Com_tixianfuzhi_2");
        }
        public UI_Com_tixianfuzhi_2()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_btn_copy = (UI_Btn_fuzhi)GetChildAt(0);
            // Child 1 has no field, so the code text sits at index 2.
            m_code = (GTextField)GetChildAt(2);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
