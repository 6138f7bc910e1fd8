/*
 * Lists every house from HouseManager with one of three states: finished, next to unlock, or
 * later. Each ReStart returns the pooled rows and rebuilds one row per house. It asks
 * UserDataManager whether that house is done and asks HouseManager which house comes next.
 */
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_Tanc_SchoolVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_School _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_Btn_close.onClick.Add( () => {FUIPopupManager.Close(this);});
		
	}

	public override void ReStart ()
	{
		
		_fui.m_com.m_List_xf.RemoveChildrenToPool();

		List<HouseInfoPO> houseInfos = SingleBase<HouseManager>.Instance().infos;
		for(int i = 0; i < houseInfos.Count; i++)
		{
			ZhuJieMian.UI_list_study_1 row = _fui.m_com.m_List_xf.AddItemFromPool() as ZhuJieMian.UI_list_study_1;
			row.m_Text_list_name.text = houseInfos[i].name;
			bool isOver = UserDataManager.IsOverHouseList(houseInfos[i].id);
			// Pooled rows may still carry an earlier state, so all three markers are hidden before
			// one is shown.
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
				// Only the unfinished row whose levelId matches the next house gets the next
				// marker. For example, with the next house at level 5, that row shows next, other
				// unfinished rows show later, and their hints name their own levelId.
				HouseInfoPO next = SingleBase<HouseManager>.Instance().NextHouseInfo();
				if(next != null && next.levelId == houseInfos[i].levelId)
				{
					row.m_List_State_next.visible = true;
				}
				else
				{
					row.m_List_State_later.visible = true;
				}
				row.m_Text_list_hint.text = "完成第" + houseInfos[i].levelId + "关";
			}
		}
		
	}
	

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_School window = ZhuJieMian.UI_Tanc_School.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_SchoolVO controller = new FUIWindow_Tanc_SchoolVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_School)window;
	}
}
