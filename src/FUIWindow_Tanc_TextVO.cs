/*
 * Confirms entry into the exam. The close button only closes the popup, while the confirm button
 * closes it and then calls UIUtils.MainToExam.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_Tanc_TextVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Text _fui;

	public override void InitOnAwake()
	{
	
        _fui.m_com.m_Btn_close.onClick.Add(this.OnClose);
		_fui.m_com.m_btn_sure.onClick.Add(SureExam);

	}

	/// <summary>
	/// The popup is closed first, then the scene change to the exam runs.
	/// </summary>
	void SureExam()
	{
		OnClose();
		UIUtils.MainToExam();
	}

	void OnClose()
	{
		FUIPopupManager.Close(this);
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Text window = ZhuJieMian.UI_Tanc_Text.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_TextVO controller = new FUIWindow_Tanc_TextVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Text)window;
	}
}
