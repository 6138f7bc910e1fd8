/*
 * Wraps a component that exposes its first child as m_btn_agreement. Despite its name, that field
 * is typed as GTextField, not as a button. UI_minemoney_1 embeds this class at its child 17.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_agreement_qianbao : GComponent
	{
		public GTextField m_btn_agreement;
		public const string URL = "ui://4e681sndui5k55";

		public static UI_agreement_qianbao CreateInstance()
		{
			return (UI_agreement_qianbao)UIPackage.CreateObject("红包","agreement_qianbao");
		}

		public UI_agreement_qianbao()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_btn_agreement = (GTextField)GetChildAt(0);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
