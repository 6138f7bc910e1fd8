/*
 * Wraps the Chat package's main page: two title buttons, a loader, a group list and an entry
 * transition, all cached by child position in ConstructFromXML. Dispose unregisters from the
 * default NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_ChatMain : GComponent
    {
		public UI_TitleTixian m_btn_tixian;
		public UI_TitleAdd m_btn_add;
		public GLoader m_loader;
		public GList m_group;
		public Transition t_IN;

		public const string URL = "ui://sevmwa33t7xj0";

		public static UI_ChatMain CreateInstance()
		{
			return (UI_ChatMain)UIPackage.CreateObject("Chat", "ChatMain");
		}

        public UI_ChatMain()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Children 0, 1, 3 and 6 are not cached, so the indices used here must follow the
            // package's child order.
            m_btn_tixian = (UI_TitleTixian)GetChildAt(2);
            m_btn_add = (UI_TitleAdd)GetChildAt(4);
            m_loader = (GLoader)GetChildAt(5);
            m_group = (GList)GetChildAt(7);
            t_IN = GetTransitionAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
