/*
 * Binds a UI_ProgressBar1 at child 0 and two texts at children 1 and 2. UI_ClockInTaskCom holds
 * this component as its child 6. Dispose unregisters from NotificationCenter before the base
 * cleanup.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_daka : GComponent
    {
        public const string URL = "ui://4e681sndwmrb1z";
        public UI_ProgressBar1 m_progress;
        public GTextField m_Text_jindu;
        public GTextField m_Text_day;
        public static UI_Com_daka CreateInstance()
        {
            return (UI_Com_daka)UIPackage.CreateObject("红包", "Com_daka");
        }
        public UI_Com_daka()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // The cast requires child 0 to be built as UI_ProgressBar1, and it throws if the
            // layout puts another kind of object there.
            m_progress = (UI_ProgressBar1)GetChildAt(0);
            m_Text_jindu = (GTextField)GetChildAt(1);
            m_Text_day = (GTextField)GetChildAt(2);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
