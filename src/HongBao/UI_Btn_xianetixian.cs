/*
 * Wraps a 红包 package button with an image at child 0 and a title at child 1. It is reused three
 * times in UI_GetMoneyMainCom, as children 8, 10 and 13. Dispose unregisters from
 * NotificationCenter before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Btn_xianetixian : GButton
    {
        public const string URL = "ui://4e681sndwmrb2e";
        public Controller c_button;
        public GImage m_icon;
        public GTextField m_title;
        public static UI_Btn_xianetixian CreateInstance()
        {
            return (UI_Btn_xianetixian)UIPackage.CreateObject("红包", "Btn_xianetixian");
        }
        public UI_Btn_xianetixian()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            c_button = GetControllerAt(0);
            m_icon = (GImage)GetChildAt(0);
            // Every instance binds the same two child positions, so all three buttons in
            // UI_GetMoneyMainCom share this layout.
            m_title = (GTextField)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
