/*
 * Wraps a Chat package button that has an icon loader, a UI_RedTips counter and a plain red image.
 * These are cached by child position after the base build. Dispose unregisters from the default
 * NotificationCenter first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Chat
{
    public class UI_ChatMainBtn : GButton
    {
		public GLoader m_icon;
		public UI_RedTips m_redTimes;
		public GImage m_red;

		public const string URL = "ui://sevmwa33z1ff3z";

		public static UI_ChatMainBtn CreateInstance()
		{
			return (UI_ChatMainBtn)UIPackage.CreateObject("Chat", "ChatMainBtn");
		}

        public UI_ChatMainBtn()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_icon = (GLoader)GetChildAt(0);
            // This cast needs UI_RedTips to be registered through ChatBinder before the button is
            // built.
            m_redTimes = (UI_RedTips)GetChildAt(1);
            m_red = (GImage)GetChildAt(2);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
