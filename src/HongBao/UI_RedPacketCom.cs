/*
 * Wraps a panel that binds three text fields at children 1 to 3, an award button at child 4 and a
 * close button at child 5. Child 0 is not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_RedPacketCom : GComponent
	{
		public GTextField m_Text_1;
		public GTextField m_Text_2;
		public GTextField m_videoAward;
		public UI_Btn_shouxia m_btn_award;
		public UI_Btn_guanbi m_btn_close;
		public const string URL = "ui://4e681sndjqzyd";

		public static UI_RedPacketCom CreateInstance()
		{
			return (UI_RedPacketCom)UIPackage.CreateObject("红包","RedPacketCom");
		}

		public UI_RedPacketCom()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Each cast throws InvalidCastException if the child at that index has a different
			// type, so layout and class have to change together.
			m_Text_1 = (GTextField)GetChildAt(1);
			m_Text_2 = (GTextField)GetChildAt(2);
			m_videoAward = (GTextField)GetChildAt(3);
			m_btn_award = (UI_Btn_shouxia)GetChildAt(4);
			m_btn_close = (UI_Btn_guanbi)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
