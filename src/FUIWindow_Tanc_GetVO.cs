/*
 * Announces a newly gained teacher. ReStart takes the teacher from TeacherManager.UpTeacherInfo,
 * records its id through UserDataManager, and shows its name and its icon from the package named
 * in GetItemURL.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_Tanc_GetVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Get _fui;

	public override void InitOnAwake()
	{
		// The popup's close call comes before GAME_GET_TEACHER is posted to NotificationCenter
		// listeners.
		_fui.m_com.m_Btn_qd.onClick.Add( () => {FUIPopupManager.Close(this);NotificationCenter.DefaultCenter().PostNotification("GAME_GET_TEACHER");});
		
	}

	public override void ReStart ()
	{
	

		TeacherInfoPO teacher = SingleBase<TeacherManager>.Instance().UpTeacherInfo();
		// A null teacher records nothing and leaves the previous name and icon in place.
		if(teacher == null)
		{
			return;
		}
		UserDataManager.RecordTeacherId(teacher.id);

		_fui.m_com.m_title_laoshi.text = teacher.name;
		_fui.m_com.m_icon_laoshi.icon = UIPackage.GetItemURL("主界面", teacher.icon);
	}
	

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Get window = ZhuJieMian.UI_Tanc_Get.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_GetVO controller = new FUIWindow_Tanc_GetVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Get)window;
	}
}
