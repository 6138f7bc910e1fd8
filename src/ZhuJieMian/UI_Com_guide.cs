/*
 * Holds one transition from a component item, bound as transition 0 after package construction.
 * Dispose unhooks the instance from the notification center before disposing.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Com_guide : GComponent
    {
        public const string URL = "ui://5buhelmps3h4i9k";

        public Transition t_t_guide;

        public static UI_Com_guide CreateInstance()
        {
            return (UI_Com_guide)UIPackage.CreateObject("主界面", "Com_guide");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // No child fields are bound, so callers reach the contents only through the
            // component's own child API.
            t_t_guide = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
