/*
 * Typed button over a package item that binds controller 0 and the image at child 1; clicking and
 * state switching come from GButton.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
    public class UI_Btn_agree : GButton
    {
        public const string URL = "ui://4e681sndqmgi10";

        public Controller c_button;
        public GImage m_icon;

        public static UI_Btn_agree CreateInstance()
        {
            return (UI_Btn_agree)UIPackage.CreateObject("红包", "Btn_agree");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // The icon sits at child 1 here, whereas the other button wrappers in this package
            // read it at child 0.
            m_icon = (GImage)GetChildAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
