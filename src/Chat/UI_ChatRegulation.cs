/*
 * Wraps the Chat package's regulation page, caching its back button at child 2 and its entry
 * transition. Dispose unregisters this object from the default NotificationCenter before base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_ChatRegulation : GComponent
    {
		public UI_TalkBack m_btn_back;
		public Transition t_IN;

		public const string URL = "ui://sevmwa33dyms44";

		public static UI_ChatRegulation CreateInstance()
		{
			return (UI_ChatRegulation)UIPackage.CreateObject("Chat", "ChatRegulation");
		}

        public UI_ChatRegulation()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_btn_back = (UI_TalkBack)GetChildAt(2);
            t_IN = GetTransitionAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
