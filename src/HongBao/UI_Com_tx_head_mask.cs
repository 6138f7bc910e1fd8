/*
 * Binds a loader at child 0 and a graph at child 1. UI_Com_tx_head holds this component as its
 * child 1, m_head. Dispose removes the observer before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_tx_head_mask : GComponent
    {
        public const string URL = "ui://4e681sndwmrb2b";
        public GLoader m_loader;
        public GGraph m_head;
        public static UI_Com_tx_head_mask CreateInstance()
        {
            return (UI_Com_tx_head_mask)UIPackage.CreateObject("红包", "Com_tx_head_mask");
        }
        public UI_Com_tx_head_mask()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The loader is stored but not given a URL here; whatever it shows must be set through
            // m_loader.
            m_loader = (GLoader)GetChildAt(0);
            m_head = (GGraph)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
