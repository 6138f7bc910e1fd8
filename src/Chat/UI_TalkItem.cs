/*
 * Renders one chat message row whose layout depends on the message type. SetChat stores the
 * message and its list index, selects the controller page for the type, runs SetFlip to set up the
 * head, name and mirroring for the sender side, and then calls the one Parse method for that type.
 * Each Parse method casts chat.msg to its message class, fills the matching child and sets this
 * item's height from child geometry plus a per-type margin. Click handlers forward the stored
 * index to ChatInputHelper. ChatBinder registers these classes so that the package creates them.
 */
using FairyGUI;
using FairyGUI.Utils;

using UnityEngine;

namespace Chat
{
    public class UI_TalkItem : GComponent
    {
		/// <summary>
		/// These are horizontal padding and bottom margins in pixels. The text padding is added on
		/// both sides of the bubble, and each margin is added below its child when the item height
		/// is computed.
		/// </summary>
		private const float addAlignTextLeft = 18f;
		private const float addAlignTextRight = 18f;
		private const float addMargenText = 18f;
		private const float addMargenImage = 18f;
		private const float addMargenHongbao = 12f;
		private const float addMargenEmoji = 18f;
		private const float addMargenLink = 18f;
		private const float addMargenSystem = 10f;
		
		/// <summary>
		/// Click handlers read this field when they fire, not when they are set, so they always use
		/// the index from the latest SetChat.
		/// </summary>
		private int clickIndex;
		private ChatMessage chat;

		public Controller c_type;
		public GTextField m_name;
		public UI_TalkItemText m_Text;
		public GLoader m_Image;
		public GLoader m_Emoji;
		public UI_TalkItemHongbao m_Hongbao;
		public UI_TalkItemLink m_Link;
		public UI_TalkItemSystem m_System;
		public UI_TalkItemHead m_head;
		public Transition t_init;
		public Transition t_flip;

		/// <summary>
		/// These are the vertical layout of the text bubble: where it starts in the item, and the
		/// padding above and below the text.
		/// </summary>
		private const float textY = 57f;
		private const float textTop = 17f;
		private const float textBottom = 15f;

		public const string URL = "ui://sevmwa33lxd22m";

		/// <summary>
		/// The message's type drives everything below. A type without a case in the switch still
		/// gets its controller page and flip, but no content or height.
		/// </summary>
		public void SetChat( ChatMessage msg , int index )
		{
			this.chat = msg;
			this.clickIndex = index;

			// The page index is the enum value minus one, so a type whose value is 1 selects page
			// 0. The controller's page order has to follow the ChatType order.
			c_type.SetSelectedIndex( ((int)this.chat.type) - 1 );

			// SetFlip runs before the type-specific parse, which then fills the content and sets
			// the height.
			SetFlip();
			
			switch( this.chat.type )
			{
			case ChatType.Text:
				ParseText();
				break;
			case ChatType.Image:
				ParseImage();
				break;
			case ChatType.Emoji:
				ParseEmoji();
				break;
			case ChatType.Hongbao:
				ParseHongbao();
				break;
			case ChatType.Link:
				ParseLink();
				break;
			case ChatType.System:
				ParseSystem();
				break;
			}
		}

		/// <summary>
		/// Picks the sender side. Role messages play t_flip and right-align the name, while other
		/// messages play t_init and left-align it.
		/// </summary>
		private void SetFlip()
		{
			// System messages have no head or name, so they skip all of this.
			if( this.chat.type == ChatType.System )
			{
				return;
			}

			SetUser();

			bool isRole = ChatMsgHelper.IsRole( this.chat );
			if( isRole )
			{
				t_flip.Play();
				m_name.align = AlignType.Right;
			}
			else
			{
				t_init.Play();
				m_name.align = AlignType.Left;
			}

			// Only the text, hongbao and link children have their own mirror transitions. Image
			// and emoji rely on the item-level transition alone.
			switch( this.chat.type )
			{
			case ChatType.Text:
				if( isRole )
				{
					m_Text.t_flip.Play();
				}
				else
				{
					m_Text.t_init.Play();
				}
				break;
			case ChatType.Hongbao:
				if( isRole )
				{
					m_Hongbao.t_flip.Play();
				}
				else
				{
					m_Hongbao.t_init.Play();
				}
				break;
			case ChatType.Link:
				if( isRole )
				{
					m_Link.t_flip.Play();
				}
				else
				{
					m_Link.t_init.Play();
				}
				break;
			}
		}

		/// <summary>
		/// Fills the avatar and display name of the message's user. It is only reached for
		/// non-system messages.
		/// </summary>
		private void SetUser()
		{
			m_head.m_loader.texture = ChatMsgHelper.GetHeadTexture( this.chat.user );
			m_name.text = ChatMsgHelper.GetName( this.chat );
		}
		
		/// <summary>
		/// Sizes the text bubble to its content. For example, a text height of 40 gives 17 + 40 +
		/// 15 = 72 for the bubble, and 57 + 72 + 18 = 147 for the item.
		/// </summary>
		private void ParseText()
		{
			ChatMessageText msg = ( ChatMessageText )this.chat.msg;

			GImage icon = m_Text.m_bg.asImage;
			GTextField text = m_Text.m_text.asTextField;

			text.text = ChatMsgHelper.GetChatText( msg );
			
			float textHeight = textTop + text.height + textBottom;
			// The height is divided by the scale so that the drawn bubble reaches the wanted size
			// even when the bubble image is scaled.
			icon.height = textHeight / icon.scaleY;
			this.height = ( textY + textHeight + addMargenText );

			// The alignment is reset before the line check, so a reused item that was
			// right-aligned starts from left again.
			text.align = AlignType.Left;
			// Single-line text shrinks the bubble to fit its width; multi-line gives it the text
			// field's width and always aligns left.
			if ( text.textLines < 2 )
			{
				// For example, a textWidth of 100 gives 18 + 100 + 18 = 136 divided by the
				// absolute scaleX. Mathf.Abs keeps the width positive even if scaleX is negative.
				icon.width = ( addAlignTextLeft + text.textWidth + addAlignTextRight ) / Mathf.Abs( icon.scaleX );
				if( ChatMsgHelper.IsRole( this.chat ) )
				{
					// Only a single line from the role side is right-aligned.
					text.align = AlignType.Right;
				}
			}
			else
			{
				icon.width = ( addAlignTextLeft + text.width + addAlignTextRight ) / Mathf.Abs( icon.scaleX );
			}
		}
		
		/// <summary>
		/// The image's own y and height set the item height, so the loader's size must be final
		/// after the texture is assigned.
		/// </summary>
		private void ParseImage()
		{
			ChatMessageImage msg = ( ChatMessageImage )this.chat.msg;

			m_Image.texture = Global.GetNTextureImage( msg.image );

			this.height = ( m_Image.y + m_Image.height + addMargenImage );
		}

		/// <summary>
		/// Fills the hongbao card. Page 1 shows the received state and page 0 the unreceived state,
		/// and when received the second line shows a fixed label instead of the subtitle.
		/// </summary>
		private void ParseHongbao()
		{
			ChatMessageHongbao msg = (ChatMessageHongbao)this.chat.msg;

			m_Hongbao.c_type.SetSelectedIndex( ( msg.getted ? 1 : 0 ) );
			m_Hongbao.m_text1.text = msg.title;
			m_Hongbao.m_text2.text = ( msg.getted ? "已领取" : msg.subTitle );

			this.height = ( m_Hongbao.y + m_Hongbao.height + addMargenHongbao );

			// Set replaces any handler from an earlier use of this item, and the handler passes
			// the row index to ChatInputHelper.
			m_Hongbao.m_click.onClick.Set( () => {
				ChatInputHelper.ClickHongbao( this.clickIndex );
			} );
			
			// The guide marker shows only while the Click_Hongbao tutorial step is active.
			m_Hongbao.m_guide.visible = TutorialUtils.IsTutorialIn( TutorialType.Click_Hongbao );
		}
		
		/// <summary>
		/// The emoji texture is looked up by the message's id, and the height is then taken from
		/// the loader's position and size.
		/// </summary>
		private void ParseEmoji()
		{
			ChatMessageEmoji msg = ( ChatMessageEmoji )this.chat.msg;

			m_Emoji.texture = ChatMsgHelper.EmojiPoTexture( msg.id );

			this.height = ( m_Emoji.y + m_Emoji.height + addMargenEmoji );
		}
		
		/// <summary>
		/// Fills the link card: head, a title built around the sender's name, description, image
		/// and bottom text.
		/// </summary>
		private void ParseLink()
		{
			ChatMessageLink msg = ( ChatMessageLink )this.chat.msg;

			m_Link.m_head.m_loader.texture = ChatMsgHelper.GetChatLinkHeadNTexture( msg );
			m_Link.m_title.text = "来自" + ChatMsgHelper.UserPoName( msg.user ) + "的求助";
			m_Link.m_desc.text = msg.title;
			m_Link.m_loader.texture = Global.GetNTextureLink( msg.image );
			m_Link.m_bottom.text = msg.subTitle;

			this.height = ( m_Link.y + m_Link.height + addMargenLink );


			// Like the hongbao handler, this replaces any earlier click handler and reports the
			// row index.
			m_Link.m_click.onClick.Set( () => {
				ChatInputHelper.ClickLink( this.clickIndex );
			} );
			
			// The guide marker shows only while the Click_Link tutorial step is active.
			m_Link.m_guide.visible = TutorialUtils.IsTutorialIn( TutorialType.Click_Link );
		}
		
		/// <summary>
		/// Fills the system card from helper-formatted fields. The received flag decides which
		/// controls show.
		/// </summary>
		private void ParseSystem()
		{
			ChatMessageSystem msg = ( ChatMessageSystem )this.chat.msg;

			m_System.m_time.text = TimeUtil.UnixTimeYYYYMMDDHHMMSS( msg.timestamp );
			// The icon name is "Sign" followed by the enum value of msg.type, so a type value of 3
			// gives "Sign3".
			m_System.m_icon.url = ChatMsgHelper.URL( "Sign" + ( int )msg.type );
			m_System.m_title.text = ChatMsgHelper.ChatSystemGetType( msg );
			m_System.m_text_h1.text = ChatMsgHelper.ChatSystemTitle( msg );
			m_System.m_text_c1.text = ChatMsgHelper.ChatSystemCenter( msg );
			m_System.m_text_num.text = ChatMsgHelper.ChatSystemGetGold( msg , false );
			m_System.m_text_bottom.text = ChatMsgHelper.ChatSystemSubTitle( msg );

			// The red dot and both claim buttons show only while unclaimed, and the received
			// marker shows only once claimed.
			m_System.m_red.visible = !msg.getted;
			m_System.m_btn_normal.visible = !msg.getted;
			m_System.m_btn_treble.visible = !msg.getted;
			m_System.m_getted.visible = msg.getted;
			// The handlers are set only for unclaimed messages. The second argument tells
			// ChatInputHelper whether the treble button was pressed.
			if( !msg.getted )
			{
				m_System.m_btn_normal.onClick.Set( () => {
					ChatInputHelper.ClickSystem( this.clickIndex , false );
				} );
				m_System.m_btn_treble.onClick.Set( () => {
					ChatInputHelper.ClickSystem( this.clickIndex , true );
				} );
			}
			
			this.height = ( m_System.y + m_System.height + addMargenSystem );
		}
		
		public static UI_TalkItem CreateInstance()
		{
			return (UI_TalkItem)UIPackage.CreateObject("Chat", "TalkItem");
		}

        public UI_TalkItem()
        {
        }
        
        /// <summary>
        /// Each Parse method relies on these child positions, and the casts need the talk-item
        /// subclasses to be registered through ChatBinder first.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            c_type = GetControllerAt(0);
            m_name = (GTextField)GetChildAt(0);
            m_Text = (UI_TalkItemText)GetChildAt(1);
            m_Image = (GLoader)GetChildAt(2);
            m_Emoji = (GLoader)GetChildAt(3);
            m_Hongbao = (UI_TalkItemHongbao)GetChildAt(4);
            m_Link = (UI_TalkItemLink)GetChildAt(5);
            m_System = (UI_TalkItemSystem)GetChildAt(6);
            m_head = (UI_TalkItemHead)GetChildAt(7);
            t_init = GetTransitionAt(0);
            t_flip = GetTransitionAt(1);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}

	/// <summary>
	/// Maps Chat package item URLs to the classes in this namespace, so that UIPackage.CreateObject
	/// returns those subclasses.
	/// </summary>
	public class ChatBinder
	{
		/// <summary>
		/// BindAll must run before any Chat object is created. Otherwise the typed casts in the
		/// CreateInstance and ConstructFromXML methods fail, because the factory would build base
		/// FairyGUI types.
		/// </summary>
		public static void BindAll()
		{
            // Some entries use literal URLs and others use the class URL constant. Both forms
            // register the same way, so each literal must match the item it names.
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33lxd230" , typeof( UI_TalkItemLink ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33dyms4d" , typeof( UI_FamliyListItem ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xjx" , typeof( UI_ChatUI ) );
            UIObjectFactory.SetPackageItemExtension( UI_ChatFamily.URL , typeof( UI_ChatFamily ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33dyms4e" , typeof( UI_FamilyListProg ) );
            UIObjectFactory.SetPackageItemExtension( UI_BottomUI.URL , typeof( UI_BottomUI ) );
            UIObjectFactory.SetPackageItemExtension( UI_ChatMainBtn.URL , typeof( UI_ChatMainBtn ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj11" , typeof( UI_TalkField ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33dyms49" , typeof( UI_FamilyHeadItem ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33lxd22p" , typeof( UI_TalkItemHead ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33nwbk1s" , typeof( UI_InputFieldEmoji ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1o" , typeof( UI_InputTaskItem ) );
            UIObjectFactory.SetPackageItemExtension( UI_ChatMain.URL , typeof( UI_ChatMain ) );
            UIObjectFactory.SetPackageItemExtension( UI_BtnGetTreble.URL , typeof( UI_BtnGetTreble ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1f" , typeof( UI_InputAdd ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj19" , typeof( UI_PopRed ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33dyms4f" , typeof( UI_FamilyListCheck ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xjv" , typeof( UI_RedTips ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1b" , typeof( UI_InputEmoji ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33lxd239" , typeof( UI_TalkItemSystem ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33lxd22r" , typeof( UI_TalkItemText ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33nwbk1t" , typeof( UI_Emoji ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj16" , typeof( UI_TitleMenu ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xjm" , typeof( UI_TitleTixian ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33dyms4a" , typeof( UI_FamilyHead ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xjq" , typeof( UI_TitleAdd ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xjz" , typeof( UI_TalkBack ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33dyms4h" , typeof( UI_ChatTips ) );
            UIObjectFactory.SetPackageItemExtension( UI_HeadIcons.URL , typeof( UI_HeadIcons ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1c" , typeof( UI_Title ) );
            UIObjectFactory.SetPackageItemExtension( UI_GroupItem.URL , typeof( UI_GroupItem ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj18" , typeof( UI_PopCounting ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa3311stj4p" , typeof( UI_TalkBack_1 ) );
            UIObjectFactory.SetPackageItemExtension( UI_ChatRegulation.URL , typeof( UI_ChatRegulation ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1q" , typeof( UI_InputFieldEdit ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33lxd22x" , typeof( UI_TalkItemHongbao ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj10" , typeof( UI_InputField ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1d" , typeof( UI_InputSend ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj17" , typeof( UI_TitleWarn ) );
            UIObjectFactory.SetPackageItemExtension( UI_TalkItem.URL , typeof( UI_TalkItem ) );
            UIObjectFactory.SetPackageItemExtension( UI_BtnChatTips.URL , typeof( UI_BtnChatTips ) );
            UIObjectFactory.SetPackageItemExtension( UI_BtnGetNormal.URL , typeof( UI_BtnGetNormal ) );
            UIObjectFactory.SetPackageItemExtension( "ui://sevmwa33t7xj1r" , typeof( UI_InputFieldTask ) );
		}
	}
}
