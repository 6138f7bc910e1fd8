/*
 * Wraps a panel that binds three text fields at children 1 to 3 and two buttons at children 5 and
 * 6. Children 0 and 4 are skipped and have no field.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_RedPacketDetailsCom : GComponent
	{
		public GTextField m_huode;
		public GTextField m_zonge;
		public GTextField m_title;
		public UI_Btn_tixian m_btn_extract;
		public UI_Btn_guanbi m_btn_close;
		public const string URL = "ui://4e681sndjqzyf";

		public static UI_RedPacketDetailsCom CreateInstance()
		{
			return (UI_RedPacketDetailsCom)UIPackage.CreateObject("红包","RedPacketDetailsCom");
		}

		public UI_RedPacketDetailsCom()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_huode = (GTextField)GetChildAt(1);
			m_zonge = (GTextField)GetChildAt(2);
			m_title = (GTextField)GetChildAt(3);
			m_btn_extract = (UI_Btn_tixian)GetChildAt(5);
			m_btn_close = (UI_Btn_guanbi)GetChildAt(6);
		}
		/// <summary>
		/// Asks the default NotificationCenter to remove this instance as an observer before
		/// base.Dispose runs, while the object is still intact.
		/// </summary>
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
