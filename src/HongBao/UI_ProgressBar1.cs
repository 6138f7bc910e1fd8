/*
 * Extends GProgressBar rather than GComponent, so value and range handling come from the base
 * class. ConstructFromXML only exposes the image at child 1 as m_bar.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_ProgressBar1 : GProgressBar
	{
		public GImage m_bar;
		public const string URL = "ui://4e681sndwmrb1y";

		public static UI_ProgressBar1 CreateInstance()
		{
			return (UI_ProgressBar1)UIPackage.CreateObject("红包","ProgressBar1");
		}

		public UI_ProgressBar1()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_bar = (GImage)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
