/*
 * Shows one chat group row in a list. SetMsg fills the head icons, the red count, title, sign,
 * latest message and time from a ChatGroupDetails, and it wires a click that opens the chat window
 * for that group's type. The child fields it uses are set in ConstructFromXML, so SetMsg only
 * works after the component has been built from the package.
 */
using FairyGUI;
using FairyGUI.Utils;


namespace Chat
{
    public class UI_GroupItem : GComponent
    {
		public UI_HeadIcons m_head;
		public UI_RedTips m_red;
		public GTextField m_group;
		public GLoader m_type;
		public GTextField m_counting;
		public GRichTextField m_desc;
		public GTextField m_time;
		public Transition t_noSign;

		public const string URL = "ui://sevmwa33t7xjs";

		public void SetMsg(ChatGroupDetails group)
		{
			// The head block itself decides between one large head and a grid; see
			// UI_HeadIcons.SetHeads.
			m_head.SetHeads(group.heads);

			// The badge is hidden for a count of zero or less, and its title is only rewritten
			// when the count is positive.
			int count = ChatGroupHelper.Red( group );
			m_red.visible = count > 0;
			if( count > 0 )
			{
				m_red.title = count.ToString();
			}

			m_group.text = ChatGroupHelper.ShortTitle( group );
			// For GroupSign.None a transition plays instead of loading an icon. Otherwise the URL
			// name is built from the enum value, so a sign value of 2 gives "Group_sign02".
			if( group.sign == GroupSign.None )
			{
				t_noSign.Play();
			}
			else
			{
				m_type.url = ChatMsgHelper.URL( "Group_sign0" + ( int )group.sign );
			}

			// m_counting is always cleared, so reusing the row never shows an older value.
			m_counting.text = "";
			m_desc.text = ChatGroupHelper.LatestMessage( group );
			m_time.text = ChatGroupHelper.LatestTime( group );

			// onClick.Set replaces any earlier handler, so a reused row opens only the current
			// group; the lambda captures this call's group.
			onClick.Set( () => {
				FUIPopupManager.Show( FUIWindowId.ChatUI , group.type );
			} );
		}
		
		public static UI_GroupItem CreateInstance()
		{
			return (UI_GroupItem)UIPackage.CreateObject("Chat", "GroupItem");
		}

        public UI_GroupItem()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_head = (UI_HeadIcons)GetChildAt(0);
            m_red = (UI_RedTips)GetChildAt(1);
            m_group = (GTextField)GetChildAt(2);
            m_type = (GLoader)GetChildAt(3);
            m_counting = (GTextField)GetChildAt(4);
            m_desc = (GRichTextField)GetChildAt(5);
            m_time = (GTextField)GetChildAt(6);
            t_noSign = GetTransitionAt(0);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
