/*
 * Wraps a word tile component. ConstructFromXML exposes the tile's background child and four
 * transitions by fixed index. SetItem makes the tile visible and records its text and grid
 * position in public fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_word_item : GComponent
	{
		public string _text = "";
		public int _selectIndex;
		public Vector2Int _pos = Vector2Int.zero;
		public UI_word_bg m_item;
		public Transition t_succeed;
		public Transition t_select;
		public Transition t_unselect;
		public Transition t_error;
		public const string URL = "ui://76o4yqjutjrzi1z";

		public static UI_word_item CreateInstance()
		{
			return (UI_word_item)UIPackage.CreateObject("AllGlobal","word_item");
		}

		public UI_word_item()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_item = (UI_word_bg)GetChildAt(0);
			t_succeed = GetTransitionAt(0);
			t_select = GetTransitionAt(1);
			t_unselect = GetTransitionAt(2);
			t_error = GetTransitionAt(3);
		}
		/// <summary>
		/// Only stores the values and sets visible. It does not write the text into m_item or play
		/// any transition. For example, SetItem("a", 2, 3) leaves _pos at (2, 3).
		/// </summary>
		public void SetItem(string text, int posx, int posy)
		{
			visible = true;
			_text = text;
			_pos.x = posx;
			_pos.y = posy;
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
