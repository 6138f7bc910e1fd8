/*
 * Shows the exam-pass popup. ReStart takes the passed exam from ExamManager.UpExamInfo, records
 * its id, and lists the idioms passed as a List<string> param. It then reports the level to
 * Statistics and adds the exam reward to the user's tip count before saving. Clicking an idiom
 * opens Tanc_Explain, and the home button returns to main and posts ADMISSIONLETTER.
 */
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_Tanc_WinVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Win _fui;
	public override void InitOnAwake()
	{
		_fui.m_Btn_home.onClick.Add(this.OnClose);//返回首页

		_fui.m_Btn_share.visible = false;
		_fui.m_Btn_share.onClick.Add(this.OnShare);//分享

		
	}


	public override void ReStart()
	{
		//通关,记录通关记录
		ExamInfoPO exam = SingleBase<ExamManager>.Instance().UpExamInfo();
		if(exam == null)
		{
			return;
		}
		_fui.m_Text_miaoshu.text = exam.data;
		UserDataManager.RecordExamId(exam.id);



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

		
		//留存数据
		Statistics.UserUpgrade(exam.levelId);
	
		// The reward from OnlineParamManager is added on each ReStart that reaches this line, and
		// the user is then saved.
		UserDataManager.User.gameTipCount += SingleBase<OnlineParamManager>.Instance().GetExamAwardCount();
		UserDataManager.SaveUser();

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
    void OnShare()
    {
        
    }

    void OnClose()
    {
		UIUtils.ExamOverToMain(true);
		NotificationCenter.DefaultCenter().PostNotification("ADMISSIONLETTER");
    }




	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Win window = ZhuJieMian.UI_Tanc_Win.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_WinVO controller = new FUIWindow_Tanc_WinVO();
		controller.SetWindow(window);
		return controller;

	}
	
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Win)window;
	}

}
