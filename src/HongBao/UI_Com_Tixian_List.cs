using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    /// <summary>
    /// Pairs a list at child 0 with a UI_Com_Tixian_Cond panel at child 1, both stored after the
    /// base build. Dispose removes the observer before the base cleanup.
    /// </summary>
    public class UI_Com_Tixian_List : GComponent
    {
        public const string URL = "ui://4e681sndyp7g2s";
        public GList m_list;
        public UI_Com_Tixian_Cond m_cond;
        public static UI_Com_Tixian_List CreateInstance()
        {
            return (UI_Com_Tixian_List)UIPackage.CreateObject("红包", "Com_Tixian_List");
        }
        public UI_Com_Tixian_List()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_list = (GList)GetChildAt(0);
            // The cast requires child 1 to be built as UI_Com_Tixian_Cond, so that class must be
            // the one registered for that item.
            m_cond = (UI_Com_Tixian_Cond)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
