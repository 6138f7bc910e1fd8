/*
 * Lists the idioms from a finished chat battle, passed as a List<string> param, and opens the
 * explanation popup for a clicked one. ReStart refills the pooled list each time. ShowIdiom
 * forwards the clicked row's title as the Tanc_Explain param, and the home button leaves through
 * UIUtils.ChatBattleOverToMain.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FUIWindow_Tanc_OverVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Over _fui;
	public override void InitOnAwake()
	{
		_fui.m_Btn_home.onClick.Add(this.OnClose);

		_fui.m_Btn_share.visible = false;
		_fui.m_Btn_share.onClick.Add(this.OnShare);	
	}

		
	public override void ReStart()
	{
		// The list is emptied before the null check, so a null param leaves an empty list.
		_fui.m_list_chengyu.RemoveChildrenToPool();
		if (this.param == null)
		{
			return;
		}
			
		// The param must be a string list; any other type makes idioms null and the loop throws.
		List<string> idioms = this.param as List<string>;

		for(int i = 0;i<idioms.Count;i++)
		{
			ZhuJieMian.UI_jiesuan_list com_list = _fui.m_list_chengyu.AddItemFromPool() as ZhuJieMian.UI_jiesuan_list;
			com_list.m_title.text = idioms[i];
		}

        _fui.m_list_chengyu.onClickItem.Add(ShowIdiom);

		if(TutorialUtils.IsTutorialIn(TutorialType.Return_Main))
		{
			_fui.m_guide.visible = true;
		}
	}

	void ShowIdiom(EventContext context)
    {
        // Tanc_Explain indexes LevelDataManager.IdiomJObj, so no popup opens before that data
        // exists.
        if (LevelDataManager.IdiomJObj == null)
        {
            return;
        }
        // context.data is the clicked row, and its title holds the idiom text that Tanc_Explain
        // looks up.
        ZhuJieMian.UI_jiesuan_list com_list = ((ZhuJieMian.UI_jiesuan_list)context.data);
        FUIPopupManager.Show(FUIWindowId.Tanc_Explain, com_list.m_title.text);
    }

    void OnShare()
    {

    }

	void OnClose()
	{
		UIUtils.ChatBattleOverToMain();
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Over window = ZhuJieMian.UI_Tanc_Over.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_OverVO controller = new FUIWindow_Tanc_OverVO();
		controller.SetWindow(window);
		return controller;

	}
	
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Over)window;
	}
}
