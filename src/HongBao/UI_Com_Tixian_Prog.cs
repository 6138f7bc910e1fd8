using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    /// <summary>
    /// A progress bar from the 红包 package that stores its child 1 as a graph for direct access.
    /// UI_Com_Tixian_Cond holds one of these as its child 3.
    /// </summary>
    public class UI_Com_Tixian_Prog : GProgressBar
    {
        public const string URL = "ui://4e681sndyp7g2v";
        public GGraph m_bar;
        public static UI_Com_Tixian_Prog CreateInstance()
        {
            return (UI_Com_Tixian_Prog)UIPackage.CreateObject("红包", "Com_Tixian_Prog");
        }
        public UI_Com_Tixian_Prog()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 is not bound, so m_bar is the second child in the layout.
            m_bar = (GGraph)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
