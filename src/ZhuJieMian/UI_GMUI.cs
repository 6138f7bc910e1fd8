/*
 * Binds a panel's close graph, text input, a button and an embedded component from the Game
 * namespace, plus one transition. Dispose unhooks the instance from the notification center before
 * base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
    public class UI_GMUI : GComponent
    {
        public const string URL = "ui://5buhelmpq8qwict";

        public GGraph m_btn_close;
        public GTextInput m_input;
        public Game.UI_Btn_blue_3 m_btn_editor;
        public Game.UI_EditorGameUI m_EditorUI;
        public Transition t_IN;

        public static UI_GMUI CreateInstance()
        {
            return (UI_GMUI)UIPackage.CreateObject("主界面", "GMUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_btn_close = (GGraph)GetChildAt(0);
            // Index 1 is skipped. The input is child 2, and the bindings from here on depend on
            // that gap staying in place.
            m_input = (GTextInput)GetChildAt(2);
            // These casts need the Game package's classes to be the ones created for these
            // children, so both packages must be set up before this item is built.
            m_btn_editor = (Game.UI_Btn_blue_3)GetChildAt(3);
            m_EditorUI = (Game.UI_EditorGameUI)GetChildAt(4);
            t_IN = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
