/*
 * Binds a tips panel from the Chat package to typed fields. CreateInstance builds it from the
 * package, and the cast only holds when this class is set as the item's extension. FairyGUI then
 * runs ConstructFromXML, which caches the controller and the children by display-list index.
 * Indices 0, 1, 4, 5 and 9 to 11 have no field, so reordering the editor layout shifts every later
 * cast.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace Chat
{
	public class UI_ChatTips : GComponent
	{
		public const string URL = "ui://sevmwa33dyms4h";

		public Controller c_type;
		public GTextField m_title;
		public GTextField m_desc;
		public GTextField m_left;
		public GTextField m_right;
		public GTextField m_right2;
		public GTextField m_task1;
		public GTextField m_task2;
		public UI_BtnChatTips m_btn_left;
		public UI_BtnChatTips m_btn_right;
		public static UI_ChatTips CreateInstance()
		{
			return (UI_ChatTips)UIPackage.CreateObject("Chat", "ChatTips");
		}

		public UI_ChatTips()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_type = GetControllerAt(0);
			m_title = (GTextField)GetChildAt(2);
			m_desc = (GTextField)GetChildAt(3);
			m_left = (GTextField)GetChildAt(6);
			m_right = (GTextField)GetChildAt(7);
			m_right2 = (GTextField)GetChildAt(8);
			m_task1 = (GTextField)GetChildAt(12);
			m_task2 = (GTextField)GetChildAt(13);
			m_btn_left = (UI_BtnChatTips)GetChildAt(14);
			m_btn_right = (UI_BtnChatTips)GetChildAt(15);
		}
		/// <summary>
		/// Unregisters this object from the shared notification center first, then lets the base
		/// dispose the children.
		/// </summary>
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
