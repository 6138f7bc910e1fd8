/*
 * Typed view over a package component that wraps a UI_ActivityInfoCom at child 1, with entry and
 * exit transitions at indexes 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace HongBao
{
    public class UI_ActivityInfoUI : GComponent
    {
        public const string URL = "ui://4e681sndjqzy0";

        public UI_ActivityInfoCom m_com;
        public Transition t_IN;
        public Transition t_OUT;

        public static UI_ActivityInfoUI CreateInstance()
        {
            return (UI_ActivityInfoUI)UIPackage.CreateObject("红包", "ActivityInfoUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast relies on BindAll having registered UI_ActivityInfoCom. The indexes follow
            // the item's child and transition order in the package.
            m_com = (UI_ActivityInfoCom)GetChildAt(1);
            t_IN = GetTransitionAt(0);
            t_OUT = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
