/*
 * Creates this button from the package and binds its controller, first child image and three
 * transitions by position. Dispose detaches the instance from the default notification center.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_Btn_orange_video : GButton
    {
        public const string URL = "ui://5buhelmpug5mi9w";

        public Controller c_button;
        public GImage m_anniu_1;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;

        public static UI_Btn_orange_video CreateInstance()
        {
            return (UI_Btn_orange_video)UIPackage.CreateObject("主界面", "Btn_orange_video");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            m_anniu_1 = (GImage)GetChildAt(0);
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
            t_tishi = GetTransitionAt(2);
        }

        public override void Dispose()
        {
            // Removal from the notification center happens first, while the object is still
            // intact. The base then disposes the display object and its children.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
