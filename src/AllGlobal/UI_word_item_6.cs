/*
 * Wraps a variant word tile that binds an image at child 0, a text field at child 1 and three
 * transitions at indices 0 to 2. Unlike UI_word_item, it has no position, no selection index and
 * no select transition, and nothing here writes _text.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
	public class UI_word_item_6 : GComponent
	{
		public string _text = "";
		public GImage m_item;
		public GTextField m_word;
		public Transition t_succeed;
		public Transition t_unselect;
		public Transition t_error;
		public const string URL = "ui://76o4yqjuxwdci97";

		public static UI_word_item_6 CreateInstance()
		{
			return (UI_word_item_6)UIPackage.CreateObject("AllGlobal","word_item_6");
		}

		public UI_word_item_6()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_item = (GImage)GetChildAt(0);
			m_word = (GTextField)GetChildAt(1);
			t_succeed = GetTransitionAt(0);
			t_unselect = GetTransitionAt(1);
			t_error = GetTransitionAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
