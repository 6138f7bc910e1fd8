/*
 * Typed button over a package item that exposes its first controller and its child-0 image;
 * CreateInstance builds it from the package by item name.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
    public class UI_Btn_cunqian_1 : GButton
    {
        public const string URL = "ui://4e681sndjzl83l";

        public Controller c_button;
        public GImage m_icon;

        public static UI_Btn_cunqian_1 CreateInstance()
        {
            return (UI_Btn_cunqian_1)UIPackage.CreateObject("红包", "Btn_cunqian_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Throws InvalidCastException if child 0 is not an image in the package layout.
            m_icon = (GImage)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
