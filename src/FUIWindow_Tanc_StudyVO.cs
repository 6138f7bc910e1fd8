/*
 * Lists every hero from HeroManager with one of three states: finished, next, or later. Each
 * ReStart rebuilds the pooled rows, asking UserDataManager whether a hero is done and ExamManager
 * for the next exam, whose levelId picks the next hero.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FUIWindow_Tanc_StudyVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Study _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_Btn_close.onClick.Add( () => {FUIPopupManager.Close(this);});
	}



	public override void ReStart ()
	{

		_fui.m_com.m_List_qx.RemoveChildrenToPool();
		List<HeroInfoPO> rolesInfos = SingleBase<HeroManager>.Instance().infos;
		for(int i = 0; i < rolesInfos.Count; i++)
		{
			ZhuJieMian.UI_list_study_1 row = _fui.m_com.m_List_qx.AddItemFromPool() as ZhuJieMian.UI_list_study_1;
			row.m_Text_list_name.text = rolesInfos[i].name;
			bool isOver = UserDataManager.IsOverHeroList(rolesInfos[i].id);
			// All three markers are hidden first because a pooled row may still show an earlier
			// state.
			row.m_List_State_finish.visible = false;
			row.m_List_State_next.visible = false;
			row.m_List_State_later.visible = false;
			if(isOver)
			{
				row.m_List_State_finish.visible = true;
				row.m_Text_list_hint.text = "已完成";
			}
			else
			{
				// A hero is next when its levelId equals the next exam's levelId. Without a next
				// exam, every unfinished hero shows later, and the hint names the hero's level
				// plus passing the exam.
				ExamInfoPO next = SingleBase<ExamManager>.Instance().NextExamInfo();
				if(next != null && next.levelId == rolesInfos[i].levelId)
				{
					row.m_List_State_next.visible = true;
				}
				else
				{
					row.m_List_State_later.visible = true;
				}
				row.m_Text_list_hint.text = "完成第" + rolesInfos[i].levelId + "关并通过考试";
			}
		}
		
	}

	

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Study window = ZhuJieMian.UI_Tanc_Study.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_StudyVO controller = new FUIWindow_Tanc_StudyVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Study)window;
	}
}
