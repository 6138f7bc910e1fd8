using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	/// <summary>
	/// Binds only child 4 of "gongnengkaiqi", as a UI_Btn_orange_3; children 0 to 3 stay unbound.
	/// The cast throws if the package places another type at that index.
	/// </summary>
	public class UI_gongnengkaiqi : GComponent
	{
		public const string URL = "ui://5buhelmpq74ri50";

		public UI_Btn_orange_3 m_Btn_enter;
		public static UI_gongnengkaiqi CreateInstance()
		{
			return (UI_gongnengkaiqi)UIPackage.CreateObject("主界面", "gongnengkaiqi");
		}
		public UI_gongnengkaiqi()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Btn_enter = (UI_Btn_orange_3)GetChildAt(4);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
