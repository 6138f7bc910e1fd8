/*
 * Fills a group avatar block. For exactly one head it shows a single large loader; otherwise it
 * shows a group of up to nine small loaders. Textures come from Global.GetNTextureHead.
 * ConstructFromXML caches the eleven children by position, and SetHeads must be called only after
 * that has run.
 */
using FairyGUI;
using FairyGUI.Utils;

using System.Collections.Generic;

namespace Chat
{
    public class UI_HeadIcons : GComponent
    {
		public GLoader m_h1;
		public GLoader m_h2;
		public GLoader m_h3;
		public GLoader m_h4;
		public GLoader m_h5;
		public GLoader m_h6;
		public GLoader m_h7;
		public GLoader m_h8;
		public GLoader m_h9;
		public GGroup m_heads;
		public GLoader m_head;

		public const string URL = "ui://sevmwa33t7xjw";

		/// <summary>
		/// This is the one place head names are turned into textures, so every loader in this block
		/// goes through the same source.
		/// </summary>
		private NTexture GetHead( string head )
		{
			return Global.GetNTextureHead( head );
		}

		/// <summary>
		/// Heads past the ninth are ignored; slots beyond the count are emptied, so a reused block
		/// shows no heads of an earlier group.
		/// </summary>
		public void SetHeads( List<string> heads )
		{
			// A null list throws here, because Count is read before anything else.
			int count = heads.Count;
			// The two visibility flags are always opposite, so only one layout shows at a time.
			m_head.visible = ( count == 1 );
			m_heads.visible = !( count == 1 );

			// The single-head path returns before the grid is cleared, so the grid loaders keep
			// older textures but stay hidden.
			if( count == 1 )
			{
				m_head.texture = GetHead( heads[ 0 ] );
				return;
			}
			// Clearing all nine first lets the checks below fill only the slots the count reaches.
			m_h1.texture = m_h2.texture = m_h3.texture = m_h4.texture = m_h5.texture = m_h6.texture = m_h7.texture = m_h8.texture = m_h9.texture = null;
			// Each check fills the slot whose index is below the count. For example, a count of 3
			// fills m_h1 to m_h3 and leaves m_h4 to m_h9 null, and a count of 0 shows the grid
			// with every slot empty.
			if( count > 0 )
			{
				m_h1.texture = GetHead( heads[ 0 ] );
			}
			if( count > 1 )
			{
				m_h2.texture = GetHead( heads[ 1 ] );
			}
			if( count > 2 )
			{
				m_h3.texture = GetHead( heads[ 2 ] );
			}
			if( count > 3 )
			{
				m_h4.texture = GetHead( heads[ 3 ] );
			}
			if( count > 4 )
			{
				m_h5.texture = GetHead( heads[ 4 ] );
			}
			if( count > 5 )
			{
				m_h6.texture = GetHead( heads[ 5 ] );
			}
			if( count > 6 )
			{
				m_h7.texture = GetHead( heads[ 6 ] );
			}
			if( count > 7 )
			{
				m_h8.texture = GetHead( heads[ 7 ] );
			}
			if( count > 8 )
			{
				m_h9.texture = GetHead( heads[ 8 ] );
			}
		}
		
		public static UI_HeadIcons CreateInstance()
		{
			return (UI_HeadIcons)UIPackage.CreateObject("Chat", "HeadIcons");
		}

        public UI_HeadIcons()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Children 0 and 1 are skipped. The nine loaders sit at indices 2 to 10, the group at
            // 11 and the single loader at 12.
            m_h1 = (GLoader)GetChildAt(2);
            m_h2 = (GLoader)GetChildAt(3);
            m_h3 = (GLoader)GetChildAt(4);
            m_h4 = (GLoader)GetChildAt(5);
            m_h5 = (GLoader)GetChildAt(6);
            m_h6 = (GLoader)GetChildAt(7);
            m_h7 = (GLoader)GetChildAt(8);
            m_h8 = (GLoader)GetChildAt(9);
            m_h9 = (GLoader)GetChildAt(10);
            m_heads = (GGroup)GetChildAt(11);
            m_head = (GLoader)GetChildAt(12);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
