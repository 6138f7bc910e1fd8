/*
 * Drives a bottom tab bar whose two buttons swap the chat and main interfaces, each hiding one
 * interface before showing the other and logging a click statistic. CreateWindow loads the chat
 * package, builds the view, attaches it to the root and passes it to SetWindow, which stores the
 * typed view in _fui for the handlers. ReStart and the "REFRESH_OL_PARAM" notification both call
 * RefreshOLParam.
 */
using Chat;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using Rubbish;
using FairyGUI;
using LobbyData;
using Protocol;

public class FUIWindow_BottomUIVO : FUIWindowBase
{
    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");

        _fui.m_btn01.onClick.Set(() =>
        {
            FUIManager.HideIF(FUIInterfaceId.Main);
            FUIManager.ShowIF(FUIInterfaceId.Chat, null);
            Statistics.ClickBtn(Statistics.ClickHomeBtnType.tab_msg_ui);
        });

        _fui.m_btn02.onClick.Set(() =>
        {
            FUIManager.HideIF(FUIInterfaceId.Chat);
            FUIManager.ShowIF(FUIInterfaceId.Main, null);
            Statistics.ClickBtn(Statistics.ClickHomeBtnType.tab_game_ui);
        });
    }

    public override void ReStart()
    {
        base.ReStart();

        RefreshOLParam(null);
    }

    private void RefreshOLParam(Notification notif = null)
    {
        if (SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
        {
            // This only hides the bar; nothing in this class shows it again if test mode later
            // reports false.
            _fui.visible = false;
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/Chat");

        UI_BottomUI ui = UI_BottomUI.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_BottomUIVO window = new FUIWindow_BottomUIVO();
        window.SetWindow(ui);

        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_BottomUI;
    }

    protected UI_BottomUI _fui;
}
