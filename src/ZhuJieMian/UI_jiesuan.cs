/*
 * Binds the "jiesuan" screen. It takes a nested UI_texiao, a title text, a win group, a GList and
 * its group. It also takes three repeated sections (teacher, build, exam), two buttons and two
 * transitions. Everything is bound by child or transition index. Dispose unregisters observers
 * before the base dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_jiesuan : GComponent
	{
		public const string URL = "ui://5buhelmpven0i3r";

		public UI_texiao m_Com_texiao;
		public GTextField m_Text_guanka;
		public GGroup m_Com_win;
		public GList m_list_chengyu;
		public GGroup m_Com_list;
		public GTextField m_Text_teacher;
		public GGroup m_com_teacher_1;
		public GImage m_com_teacher_2;
		public GGroup m_com_forteacher;
		public GTextField m_Text_build;
		public GGroup m_com_build_1;
		public GImage m_com_build_2;
		public GGroup m_com_forbuild;
		public GTextField m_Text_exam;
		public GGroup m_com_exam_1;
		public GImage m_com_exam_2;
		public GGroup m_com_forexam;
		public UI_Btn_orange_2 m_btn_dati;
		public UI_Btn_Home_2 m_Btn_home;
		public Transition t_tx_energy;
		public Transition t_Show_Btn;
		public static UI_jiesuan CreateInstance()
		{
			return (UI_jiesuan)UIPackage.CreateObject("主界面", "jiesuan");
		}
		public UI_jiesuan()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Children 0, 1, 4, 5, 7, 11, 16 and 21 are skipped. Each section follows one stride:
			// a text field at n, a group at n+2, an image at n+3 and a "for" group at n+4, with n
			// taking 10, 15 and 20.
			m_Com_texiao = (UI_texiao)GetChildAt(2);
			m_Text_guanka = (GTextField)GetChildAt(3);
			m_Com_win = (GGroup)GetChildAt(6);
			m_list_chengyu = (GList)GetChildAt(8);
			m_Com_list = (GGroup)GetChildAt(9);
			m_Text_teacher = (GTextField)GetChildAt(10);
			m_com_teacher_1 = (GGroup)GetChildAt(12);
			m_com_teacher_2 = (GImage)GetChildAt(13);
			m_com_forteacher = (GGroup)GetChildAt(14);
			m_Text_build = (GTextField)GetChildAt(15);
			m_com_build_1 = (GGroup)GetChildAt(17);
			m_com_build_2 = (GImage)GetChildAt(18);
			m_com_forbuild = (GGroup)GetChildAt(19);
			m_Text_exam = (GTextField)GetChildAt(20);
			m_com_exam_1 = (GGroup)GetChildAt(22);
			m_com_exam_2 = (GImage)GetChildAt(23);
			m_com_forexam = (GGroup)GetChildAt(24);
			m_btn_dati = (UI_Btn_orange_2)GetChildAt(25);
			m_Btn_home = (UI_Btn_Home_2)GetChildAt(26);
			// Transition 0 is bound to t_tx_energy and transition 1 to t_Show_Btn. Swapping them
			// in the package would swap these fields silently, with no error.
			t_tx_energy = GetTransitionAt(0);
			t_Show_Btn = GetTransitionAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
