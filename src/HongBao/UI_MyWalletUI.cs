/*
 * Wraps a view whose child 1 is a UI_minemoney_1 panel, with transitions 0 and 1 exposed as t_IN
 * and t_OUT. It adds no behaviour beyond binding and disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_MyWalletUI : GComponent
	{
		public UI_minemoney_1 m_com;
		public Transition t_IN;
		public Transition t_OUT;
		public const string URL = "ui://4e681sndui5k4q";

		public static UI_MyWalletUI CreateInstance()
		{
			return (UI_MyWalletUI)UIPackage.CreateObject("红包","MyWalletUI");
		}

		public UI_MyWalletUI()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_com = (UI_minemoney_1)GetChildAt(1);
			t_IN = GetTransitionAt(0);
			t_OUT = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
