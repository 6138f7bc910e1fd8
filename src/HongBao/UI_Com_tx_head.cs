/*
 * Binds a UI_Com_tx_head_mask at child 1 and leaves child 0 unbound. UI_GetMoneyMainCom holds this
 * component as its child 6, m_touxiang.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_tx_head : GComponent
    {
        public const string URL = "ui://4e681sndwmrb2c";
        public UI_Com_tx_head_mask m_head;
        public static UI_Com_tx_head CreateInstance()
        {
            return (UI_Com_tx_head)UIPackage.CreateObject("红包", "Com_tx_head");
        }
        public UI_Com_tx_head()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The cast throws unless child 1 is built as UI_Com_tx_head_mask.
            m_head = (UI_Com_tx_head_mask)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
