/*
 * Wraps a 红包 package button and stores its first controller and first child image during
 * ConstructFromXML. Dispose removes the observer before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Btn_mine_2 : GButton
    {
        public const string URL = "ui://4e681sndui5k4n";
        public Controller c_button;
        public GImage m_icon;
        public static UI_Btn_mine_2 CreateInstance()
        {
            return (UI_Btn_mine_2)UIPackage.CreateObject("红包", "Btn_mine_2");
        }
        public UI_Btn_mine_2()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // GetControllerAt(0) takes the first controller in declaration order, so the component
            // must define at least one.
            c_button = GetControllerAt(0);
            m_icon = (GImage)GetChildAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
