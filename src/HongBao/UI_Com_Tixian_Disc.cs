/*
 * Wraps a 红包 package component that exposes no child fields; ConstructFromXML only runs the base
 * build.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace HongBao
{
    public class UI_Com_Tixian_Disc : GComponent
    {
        public const string URL = "ui://4e681sndambp30";
        public static UI_Com_Tixian_Disc CreateInstance()
        {
            return (UI_Com_Tixian_Disc)UIPackage.CreateObject("红包", "Com_Tixian_Disc");
        }
        public UI_Com_Tixian_Disc()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
        public override void Dispose()
        {
            // The observer is removed even though this class registers nothing itself, so this
            // Dispose matches its sibling classes.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
