/*
 * Wraps a component that exposes child 0 as m_btn_bindwechat, a GTextField rather than a button
 * type. UI_minemoney_1 holds an instance of this class at its child 15.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_bindwechat_qainbao : GComponent
	{
		public GTextField m_btn_bindwechat;
		public const string URL = "ui://4e681sndui5k54";

		public static UI_bindwechat_qainbao CreateInstance()
		{
			return (UI_bindwechat_qainbao)UIPackage.CreateObject("红包","bindwechat_qainbao");
		}

		public UI_bindwechat_qainbao()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_btn_bindwechat = (GTextField)GetChildAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
