/*
 * Wraps a panel that binds a list, two text fields, two copy buttons of the same
 * UI_Btn_xianetixian type and a back button from children 1 to 6. It has no controller and no
 * transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace HongBao
{
	public class UI_InviteFriendCom : GComponent
	{
		public GList m_headList;
		public GTextField m_yaoqingma;
		public GTextField m_yaoqinglianjie;
		public UI_Btn_xianetixian m_btn_copyCode;
		public UI_Btn_xianetixian m_btn_copyUrl;
		public UI_Btn_fanhui m_btn_back;
		public const string URL = "ui://4e681sndjqzyb";

		public static UI_InviteFriendCom CreateInstance()
		{
			return (UI_InviteFriendCom)UIPackage.CreateObject("红包","InviteFriendCom");
		}

		public UI_InviteFriendCom()
		{

		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// These indices follow the component's child order in the layout. Inserting or
			// reordering children there shifts the indices, so the casts either throw
			// InvalidCastException or bind the wrong child.
			m_headList = (GList)GetChildAt(1);
			m_yaoqingma = (GTextField)GetChildAt(2);
			m_yaoqinglianjie = (GTextField)GetChildAt(3);
			m_btn_copyCode = (UI_Btn_xianetixian)GetChildAt(4);
			m_btn_copyUrl = (UI_Btn_xianetixian)GetChildAt(5);
			m_btn_back = (UI_Btn_fanhui)GetChildAt(6);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


	}
}
