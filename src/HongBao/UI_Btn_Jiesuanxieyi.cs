/*
 * Typed view over a plain component, not a GButton, whose child 0 is an image exposed as
 * m_agreement; CreateInstance builds it from the package by item name.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
    public class UI_Btn_Jiesuanxieyi : GComponent
    {
        public const string URL = "ui://4e681sndh98t2r";

        public GImage m_agreement;

        public static UI_Btn_Jiesuanxieyi CreateInstance()
        {
            return (UI_Btn_Jiesuanxieyi)UIPackage.CreateObject("红包", "Btn_Jiesuanxieyi");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws InvalidCastException if child 0 of the item is not an image.
            m_agreement = (GImage)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
