/*
 * Binds four text fields of a 红包 package component at children 0, 1, 3 and 4, with child 2
 * unbound. Dispose unregisters from NotificationCenter first.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_tixian_item : GComponent
    {
        public const string URL = "ui://4e681sndqmgi15";
        public GTextField m_tx_num;
        public GTextField m_dingdanhao;
        public GTextField m_nianyueri;
        public GTextField m_fenxiao;
        public static UI_Com_tixian_item CreateInstance()
        {
            return (UI_Com_tixian_item)UIPackage.CreateObject("红包", "Com_tixian_item");
        }
        public UI_Com_tixian_item()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_tx_num = (GTextField)GetChildAt(0);
            m_dingdanhao = (GTextField)GetChildAt(1);
            // The index jumps from 1 to 3 here because child 2 has no field, so any layout change
            // must keep these positions in step.
            m_nianyueri = (GTextField)GetChildAt(3);
            m_fenxiao = (GTextField)GetChildAt(4);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
