/*
 * Shows one idiom's pinyin, meaning and source in a popup, where the idiom text arrives as the
 * string param. CreateWindow loads the package, builds the view and binds it through SetWindow,
 * which sets _fui. InitOnAwake and ReStart both read _fui, so the binding must come first. ReStart
 * resets every field to placeholders, then overwrites them from the IdiomData parsed out of
 * LevelDataManager.IdiomJObj.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class FUIWindow_Tanc_ExplainVO : FUIWindowBase
{
	protected  ZhuJieMian.UI_Tanc_Explain _fui;

	public override void InitOnAwake()
	{
		_fui.m_com.m_Btn_close.onClick.Add(this.OnClose);
		
		_fui.m_com.m_Btn_share.visible = false;
		_fui.m_com.m_Btn_share.onClick.Add(this.OnShare);

		
	}
	public override void ReStart ()
	{
		if(this.param == null)
		{
			return;
		}
		_fui.m_com.m_Com_title.m_title.text = (string)this.param;
		_fui.m_com.m_Com_title.m_pinyin.text = "";

		// The explanation list must hold at least two children of this type: index 0 shows the
		// meaning and index 1 shows the source.
		ZhuJieMian.UI_Com_Idiom_Explain meaningItem = _fui.m_com.m_exp_list.GetChildAt(0) as ZhuJieMian.UI_Com_Idiom_Explain;
		ZhuJieMian.UI_Com_Idiom_Explain sourceItem = _fui.m_com.m_exp_list.GetChildAt(1) as ZhuJieMian.UI_Com_Idiom_Explain;
		meaningItem.m_title.text = "释义";
		meaningItem.m_Text_wz_2.text =  "未找到定义！";
		sourceItem.m_title.text = "出处";
		sourceItem.m_Text_wz_2.text = "未找到定义！";

		var idiomJson = LevelDataManager.IdiomJObj[(string)this.param];
		IdiomData idiomData = JsonUtility.FromJson<IdiomData>(idiomJson.ToString());
		if(idiomData != null )
		{
			_fui.m_com.m_Com_title.m_pinyin.text = idiomData.pron;
			// An empty meaning or source keeps its placeholder text rather than showing a blank.
			if(idiomData.expl!="")
			{
				meaningItem.m_Text_wz_2.text = idiomData.expl;
			}
			if(idiomData.source!="")
			{
				sourceItem.m_Text_wz_2.text = idiomData.source;
			}

		}
		
	}

	void OnShare()
	{
		
	}

	void OnClose()
	{
		FUIPopupManager.Close(this);
	}


	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/ZhuJieMian");
		ZhuJieMian.UI_Tanc_Explain window = ZhuJieMian.UI_Tanc_Explain.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_Tanc_ExplainVO controller = new FUIWindow_Tanc_ExplainVO();
		controller.SetWindow(window);
		return controller;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (ZhuJieMian.UI_Tanc_Explain)window;
	}
}
