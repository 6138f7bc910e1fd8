/*
 * Wraps the Chat package's family page: a back button, a title, a list, five UI_FamliyListItem
 * rows and an entry transition. ConstructFromXML caches them by child position after the base
 * build. Dispose unregisters from the default NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_ChatFamily : GComponent
    {
		public UI_TalkBack m_btn_back;
		public GTextField m_title;
		public GList m_list;
		public UI_FamliyListItem m_f_name;
		public UI_FamliyListItem m_f_level;
		public UI_FamliyListItem m_f_notice;
		public UI_FamliyListItem m_f_hearless;
		public UI_FamliyListItem m_f_totop;
		public Transition t_IN;
		
		public const string URL = "ui://sevmwa33dyms46";

		public static UI_ChatFamily CreateInstance()
		{
			return (UI_ChatFamily)UIPackage.CreateObject("Chat", "ChatFamily");
		}

        public UI_ChatFamily()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Children 0, 1, 4 and 6 are skipped. The typed casts rely on ChatBinder having
            // registered UI_TalkBack and UI_FamliyListItem before this component is created.
            m_btn_back = (UI_TalkBack)GetChildAt(2);
            m_title = (GTextField)GetChildAt(3);
            m_list = (GList)GetChildAt(5);
            m_f_name = (UI_FamliyListItem)GetChildAt(7);
            m_f_level = (UI_FamliyListItem)GetChildAt(8);
            m_f_notice = (UI_FamliyListItem)GetChildAt(9);
            m_f_hearless = (UI_FamliyListItem)GetChildAt(10);
            m_f_totop = (UI_FamliyListItem)GetChildAt(11);
            // t_IN is only cached here; whoever shows the page is expected to play it.
            t_IN = GetTransitionAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
