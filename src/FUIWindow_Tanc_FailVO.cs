/*
 * Shows the exam-failure popup with the current hero's spine model playing its sad animation, and
 * offers a retry or a return home. The GoWrapper in m_wrapper is created once in InitOnAwake and
 * handed to Global.UILoadSpine on every ReStart. It is then set as the role graph's native object.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_Tanc_FailVO : FUIWindowBase
{
	public GoWrapper m_wrapper;
	protected  ZhuJieMian.UI_Tanc_Fail _fui;

	public override void InitOnAwake()
	{
		if (m_wrapper == null)
		{
            m_wrapper = new GoWrapper();
		}

		_fui.m_com.m_Btn_Home.onClick.Add(this.OnClose);
		_fui.m_com.m_Btn_again.onClick.Add(this.ExamAgain);
	}

	public override void ReStart ()
	{
		HeroInfoPO hero = SingleBase<HeroManager>.Instance().CurHeroInfo();
		// With no current hero, nothing is loaded and the role image is left as it was.
		if(hero == null)
		{
			return;
		}

        // The model is sized to the role image's width and height.
        GameObject obj = Global.UILoadSpine(m_wrapper, hero.resId,new Vector2(_fui.m_com.m_Img_role.width,_fui.m_com.m_Img_role.height));
		_fui.m_com.m_Img_role.asGraph.SetNativeObject(this.m_wrapper);
		// The loaded model may have no Animator, and then no animation plays.
		Animator animator = obj.GetComponentInChildren<Animator>();
		if(animator != null )
		animator.Play(Role.Ani_sad);
	}

	void ExamAgain()
	{
		UIUtils.ExamFailToExam();
	}

	void OnClose()
	{
		
		UIUtils.ExamOverToMain(false);
	}



	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Fail window = ZhuJieMian.UI_Tanc_Fail.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_FailVO controller = new FUIWindow_Tanc_FailVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Fail)window;
	}
}
