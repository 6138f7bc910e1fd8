/*
 * Binds a text at child 1 and a UI_Com_yq_head_mask at child 2, leaving child 0 unbound. Dispose
 * unregisters from NotificationCenter before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_yq_head : GComponent
    {
        public const string URL = "ui://4e681sndwmrb2o";
        public GTextField m_lock;
        public UI_Com_yq_head_mask m_head;
        public static UI_Com_yq_head CreateInstance()
        {
            return (UI_Com_yq_head)UIPackage.CreateObject("红包", "Com_yq_head");
        }
        public UI_Com_yq_head()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_lock = (GTextField)GetChildAt(1);
            // The cast throws unless child 2 is built as UI_Com_yq_head_mask.
            m_head = (UI_Com_yq_head_mask)GetChildAt(2);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
