/*
 * Rank-row wrapper. It binds children 1 to 5 as a text, a name, a nested UI_jiesuan_touxiang,
 * another text and a rank image, leaving child 0 unbound. UI_list_rank_me uses the same index
 * layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_list_rank : GComponent
	{
		public const string URL = "ui://5buhelmpq1sfi6k";

		public GTextField m_Text_list_1;
		public GTextField m_Text_name;
		public UI_jiesuan_touxiang m_Com_touxiang;
		public GTextField m_Text_guanka;
		public GImage m_Img_rank;
		public static UI_list_rank CreateInstance()
		{
			return (UI_list_rank)UIPackage.CreateObject("主界面", "list_rank");
		}
		public UI_list_rank()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Text_list_1 = (GTextField)GetChildAt(1);
			m_Text_name = (GTextField)GetChildAt(2);
			m_Com_touxiang = (UI_jiesuan_touxiang)GetChildAt(3);
			m_Text_guanka = (GTextField)GetChildAt(4);
			m_Img_rank = (GImage)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
