/*
 * Typed view over a package component whose child 1 is a home button and whose transition 0 is its
 * entry animation; it is built by CreateInstance or as child 1 of UI_ActivityInfoUI.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
    public class UI_ActivityInfoCom : GComponent
    {
        public const string URL = "ui://4e681sndjqzy1";

        public AllGlobal.UI_Btn_Home m_Btn_home;
        public Transition t_IN;

        public static UI_ActivityInfoCom CreateInstance()
        {
            return (UI_ActivityInfoCom)UIPackage.CreateObject("红包", "ActivityInfoCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast holds only if child 1 is created as AllGlobal.UI_Btn_Home, which needs that
            // type registered for its item.
            m_Btn_home = (AllGlobal.UI_Btn_Home)GetChildAt(1);
            t_IN = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
