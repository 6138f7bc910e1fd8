/*
 * Binds three text fields of a 红包 package component at children 2, 3 and 4, leaving children 0 and
 * 1 unbound. Dispose removes the NotificationCenter observer before the base cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_mine_list : GComponent
    {
        public const string URL = "ui://4e681sndui5k4l";
        public GTextField m_Text_time;
        public GTextField m_Text_qian;
        public GTextField m_Text_dz;
        public static UI_Com_mine_list CreateInstance()
        {
            return (UI_Com_mine_list)UIPackage.CreateObject("红包", "Com_mine_list");
        }
        public UI_Com_mine_list()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // These indices start at 2 because the first two children have no fields, so adding a
            // child before them would shift every cast below.
            m_Text_time = (GTextField)GetChildAt(2);
            m_Text_qian = (GTextField)GetChildAt(3);
            m_Text_dz = (GTextField)GetChildAt(4);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
