/*
 * Wraps a word tile from the AllGlobal package that has one text field and five transitions. After
 * the base build, ConstructFromXML caches these by position. Callers then set m_word and play one
 * of the transitions to show the tile's state.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace AllGlobal
{
    public class UI_word_bg : GComponent
    {
        public GTextField m_word;
        public Transition t_succeed;
        public Transition t_answer;
        public Transition t_empty;
        public Transition t_noraml;
        public Transition t_error;

        public const string URL = "ui://76o4yqjutjrzi20";

        public static UI_word_bg CreateInstance()
        {
			return (UI_word_bg)UIPackage.CreateObject("AllGlobal", "word_bg");
		}

        public UI_word_bg()
        {
        }
        
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Children 0 to 3 are not cached, and the text must stay at child index 4 or this cast
            // fails.
            m_word = (GTextField)GetChildAt(4);
            // Transitions are taken by index 0 to 4, so reordering them in the package silently
            // swaps which state each field plays.
            t_succeed = GetTransitionAt(0);
            t_answer = GetTransitionAt(1);
            t_empty = GetTransitionAt(2);
            t_noraml = GetTransitionAt(3);
            t_error = GetTransitionAt(4);
        }
        
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);

            base.Dispose();
        }
	}
}
