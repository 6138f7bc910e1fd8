/*
 * Wraps the largest panel here. It binds one controller, an image, two text fields, a list, three
 * buttons, a head component, the bind and agreement wrappers, an agree button and a touch guide
 * from child 6 and children 8 to 18, plus transitions t_IN and t_Tips. UI_MyWalletUI embeds it at
 * child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_minemoney_1 : GComponent
	{
		public Controller c_type;
		public GImage m_xzcstx;
		public GTextField m_Text_qian;
		public GTextField m_Text_hbj;
		public GList m_list;
		public UI_Btn_mine_1 m_Btn_lingqu;
		public UI_Btn_mine_3 m_btn_txjl;
		public UI_Btn_mine_2 m_Btn_guanbi;
		public UI_Com_tx_head m_touxiang;
		public UI_bindwechat_qainbao m_btn_bindwechat;
		public UI_Btn_agree m_btn_agree;
		public UI_agreement_qianbao m_btn_agreement;
		public UI_ClickMoney m_teach_touch;
		public Transition t_IN;
		public Transition t_Tips;
		public const string URL = "ui://4e681sndui5k4r";

		public static UI_minemoney_1 CreateInstance()
		{
			return (UI_minemoney_1)UIPackage.CreateObject("红包","minemoney_1");
		}

		public UI_minemoney_1()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 5 and 7 are not bound. Any layout change at or before index 18 shifts
			// every later index and breaks these casts.
			c_type = GetControllerAt(0);
			m_xzcstx = (GImage)GetChildAt(6);
			m_Text_qian = (GTextField)GetChildAt(8);
			m_Text_hbj = (GTextField)GetChildAt(9);
			m_list = (GList)GetChildAt(10);
			m_Btn_lingqu = (UI_Btn_mine_1)GetChildAt(11);
			m_btn_txjl = (UI_Btn_mine_3)GetChildAt(12);
			m_Btn_guanbi = (UI_Btn_mine_2)GetChildAt(13);
			m_touxiang = (UI_Com_tx_head)GetChildAt(14);
			m_btn_bindwechat = (UI_bindwechat_qainbao)GetChildAt(15);
			m_btn_agree = (UI_Btn_agree)GetChildAt(16);
			m_btn_agreement = (UI_agreement_qianbao)GetChildAt(17);
			m_teach_touch = (UI_ClickMoney)GetChildAt(18);
			t_IN = GetTransitionAt(0);
			// t_Tips is the second transition on this panel. It is not an exit transition like
			// t_OUT on the outer views.
			t_Tips = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
