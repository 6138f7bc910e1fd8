/*
 * Shows a level-clear result: the cleared level number, the idioms passed as a List<string> param,
 * and progress toward the next teacher, house or exam. ReStart advances and saves the user's
 * level, rebuilds the idiom list, then calls UpdateLevelCom1. UpdateLevelCom1 falls back to
 * UpdateLevelCom2 when nothing was just gained. The home button goes to main, and the answer
 * button goes back into battle.
 */
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_jiesuanVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_jiesuan _fui;

	public override void InitOnAwake()
	{
     
        _fui.m_Btn_home.onClick.Add(this.OnClose);
        _fui.m_btn_dati.onClick.Add(() => {UIUtils.OverToBattle();});
	}

	public override void ReStart()
	{
		// The shown number is the level before the increment: a user at level 3 sees 3 and is
		// saved at 4, and this happens on every ReStart.
		_fui.m_Text_guanka.text = UserDataManager.User.level.ToString();
		UserDataManager.User.level++;
		UserDataManager.SaveUser();
		
		
		// The list is cleared before the null check, so a null param leaves it empty and skips
		// UpdateLevelCom1.
		_fui.m_list_chengyu.RemoveChildrenToPool();
		if (this.param == null)
		{
			return;
		}

		List<string> idioms = this.param as List<string>;

		for(int i = 0;i<idioms.Count;i++)
		{
			ZhuJieMian.UI_jiesuan_list com_list = _fui.m_list_chengyu.AddItemFromPool() as ZhuJieMian.UI_jiesuan_list;
			com_list.m_title.text = idioms[i];
		}

        _fui.m_list_chengyu.onClickItem.Add(ShowIdiom);

		UpdateLevelCom1();
	}

	/// <summary>
	/// Picks one gained reward in the order teacher, house, exam. That reward's for and _2 parts
	/// show while its _1 part hides, and the other two categories show only _1. For example, with
	/// no teacher but a house, forbuild and build_2 show along with teacher_1 and exam_1, and the
	/// rest hide.
	/// </summary>
	void UpdateLevelCom1()
	{
		//老师
		TeacherInfoPO teacher = SingleBase<TeacherManager>.Instance().UpTeacherInfo();
		bool hasTeacher = teacher != null;
		//建筑
		HouseInfoPO house = SingleBase<HouseManager>.Instance().UpHouseInfo();
		bool hasHouse = house != null;
		//考试
		ExamInfoPO exam = SingleBase<ExamManager>.Instance().UpExamInfo();
		bool hasExam = exam != null;

		_fui.m_com_forteacher.visible = hasTeacher;
		_fui.m_com_teacher_1.visible = !hasTeacher;
		_fui.m_com_teacher_2.visible = hasTeacher;

		_fui.m_com_forbuild.visible = !hasTeacher && hasHouse;
		_fui.m_com_build_1.visible = !(!hasTeacher && hasHouse);
		_fui.m_com_build_2.visible = !hasTeacher && hasHouse;

		_fui.m_com_forexam.visible = !hasTeacher && !hasHouse && hasExam;
		_fui.m_com_exam_1.visible = !(!hasTeacher && !hasHouse && hasExam);
		_fui.m_com_exam_2.visible = !hasTeacher && !hasHouse && hasExam;

		if(!hasTeacher && !hasHouse && !hasExam)
		{
			UpdateLevelCom2();
		}
	}

	/// <summary>
	/// Shows the number of levels left for whichever category needs the fewest, with ties going to
	/// teacher and then house. For example, exam 3, house 2 and teacher 5 fail the teacher test and
	/// take the house branch, which sets the build text to 2. The for part shows only when the
	/// count is above zero.
	/// </summary>
	void UpdateLevelCom2()
	{
		int examNum = SingleBase<ExamManager>.Instance().ForExamLevelNum();
		int houseNum = SingleBase<HouseManager>.Instance().ForHouseLevelNum();
		int teacherNum = SingleBase<TeacherManager>.Instance().ForTeacherLevelNum();

		if(teacherNum <= houseNum && teacherNum <= examNum)
		{
			_fui.m_com_forteacher.visible = teacherNum > 0;
			_fui.m_com_teacher_1.visible = true;
			_fui.m_Text_teacher.text = teacherNum.ToString();
			_fui.m_com_teacher_2.visible = false;
		}
		else if(houseNum <= examNum && houseNum <= teacherNum)
		{
			_fui.m_com_forbuild.visible = houseNum > 0;
			_fui.m_com_build_1.visible = true;
			_fui.m_Text_build.text = houseNum.ToString();
			_fui.m_com_build_2.visible = false;
		}
		else if(examNum <= houseNum && examNum <= teacherNum)
		{
			_fui.m_com_forexam.visible = examNum > 0;
			_fui.m_com_exam_1.visible = true;
			_fui.m_Text_exam.text = examNum.ToString();
			_fui.m_com_exam_2.visible = false;
		}
	}

	void ShowIdiom(EventContext context)
    {
        if (LevelDataManager.IdiomJObj == null)
        {
            return;
        }
        ZhuJieMian.UI_jiesuan_list com_list = ((ZhuJieMian.UI_jiesuan_list)context.data);
        FUIPopupManager.Show(FUIWindowId.Tanc_Explain, com_list.m_title.text);
    }

	void OnClose()
	{
		
		UIUtils.OverToMain();
	}




	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_jiesuan window = ZhuJieMian.UI_jiesuan.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_jiesuanVO controller = new FUIWindow_jiesuanVO();
		controller.SetWindow(window);
		return controller;
	}
	
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_jiesuan)window;
	}
}
