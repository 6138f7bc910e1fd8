/*
 * Shows the teachers already owned and how many levels remain until the next one. Each ReStart
 * rebuilds the pooled list from TeacherManager.HaveTeacherInfos and reads the remaining count from
 * ForTeacherLevelNum.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FUIWindow_Tanc_TeacherVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Teacher _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_Btn_close.onClick.Add( () => {FUIPopupManager.Close(this);});
		
	}

	public override void ReStart ()
	{
		_fui.m_com.m_List_lsyy.RemoveChildrenToPool();

		List<TeacherInfoPO> teacherInfos = SingleBase<TeacherManager>.Instance().HaveTeacherInfos();
		for(int i = 0; i < teacherInfos.Count; i++)
		{
			ZhuJieMian.UI_list_teacher row = _fui.m_com.m_List_lsyy.AddItemFromPool() as ZhuJieMian.UI_list_teacher;
			// Icons resolve as items of the package named in GetItemURL, so each teacher's icon
			// name must exist there.
			row.m_icon.icon = UIPackage.GetItemURL("主界面", teacherInfos[i].icon);
			row.m_Text_list_5.text = teacherInfos[i].name;
		}
		// A count of zero or less hides the hint and its number. A positive count such as 3 shows
		// both, with the number text set to 3.
		if(SingleBase<TeacherManager>.Instance().ForTeacherLevelNum() > 0)
		{
			_fui.m_com.m_Img_text_hint.visible = true;
			_fui.m_com.m_Text_guanka_1.visible = true;
			_fui.m_com.m_Text_guanka_1.text = SingleBase<TeacherManager>.Instance().ForTeacherLevelNum().ToString();
		}
		else
		{
			_fui.m_com.m_Img_text_hint.visible = false;
			_fui.m_com.m_Text_guanka_1.visible = false;
		}
		
	}

	

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Teacher window = ZhuJieMian.UI_Tanc_Teacher.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_TeacherVO controller = new FUIWindow_Tanc_TeacherVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Teacher)window;
	}
}
