/*
 * Wraps a 红包 package component that binds no children, only its first transition. Dispose removes
 * the NotificationCenter observer before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_ClickMoney : GComponent
    {
        public const string URL = "ui://4e681sndui5k56";
        public Transition t_click;
        public static UI_ClickMoney CreateInstance()
        {
            return (UI_ClickMoney)UIPackage.CreateObject("红包", "ClickMoney");
        }
        public UI_ClickMoney()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The transition is stored here but not started; callers that want the animation must
            // play t_click themselves.
            t_click = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
