/*
 * Wraps a button from the 红包 package with typed fields. FairyGUI builds it, then ConstructFromXML
 * stores the first controller and first child. Dispose calls RemoveObserver on NotificationCenter
 * before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Btn_guanbi2 : GButton
    {
        public const string URL = "ui://4e681sndjzl83k";
        public Controller c_button;
        public GImage m_icon;
        public static UI_Btn_guanbi2 CreateInstance()
        {
            // The explicit cast throws if the package item is not built as this class.
            return (UI_Btn_guanbi2)UIPackage.CreateObject("红包", "Btn_guanbi2");
        }
        public UI_Btn_guanbi2()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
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
