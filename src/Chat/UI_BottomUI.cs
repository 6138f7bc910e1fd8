/*
 * Wraps the Chat package's bottom bar, which holds four UI_ChatMainBtn buttons and a page
 * controller. ConstructFromXML caches them by child position after the base build. Dispose
 * unregisters from the default NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_BottomUI : GComponent
    {
		public Controller c_page;
		public UI_ChatMainBtn m_btn01;
		public UI_ChatMainBtn m_btn02;
		public UI_ChatMainBtn m_btn03;
		public UI_ChatMainBtn m_btn04;
		
		public const string URL = "ui://sevmwa33d37h4k";

		public static UI_BottomUI CreateInstance()
		{
			return (UI_BottomUI)UIPackage.CreateObject("Chat", "BottomUI");
		}

        public UI_BottomUI()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // The casts only succeed if the package item for the buttons is bound to
            // UI_ChatMainBtn, which ChatBinder.BindAll does.
            c_page = GetControllerAt(0);
            m_btn01 = (UI_ChatMainBtn)GetChildAt(0);
            m_btn02 = (UI_ChatMainBtn)GetChildAt(1);
            m_btn03 = (UI_ChatMainBtn)GetChildAt(2);
            m_btn04 = (UI_ChatMainBtn)GetChildAt(3);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
