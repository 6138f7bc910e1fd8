/*
 * Typed button over a package item whose child 0 is a loader rather than an image, so its icon
 * content can be changed by URL at run time.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
    public class UI_Btn_gbhongbao_2 : GButton
    {
        public const string URL = "ui://4e681sndui5k48";

        public Controller c_button;
        public GLoader m_icon;

        public static UI_Btn_gbhongbao_2 CreateInstance()
        {
            return (UI_Btn_gbhongbao_2)UIPackage.CreateObject("红包", "Btn_gbhongbao_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Unlike the sibling gbhongbao buttons, child 0 is cast to GLoader; an image there
            // would throw InvalidCastException.
            m_icon = (GLoader)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
