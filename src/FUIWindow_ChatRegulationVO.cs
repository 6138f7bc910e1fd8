/*
 * Shows a static regulation popup whose only behavior is a back button that closes it through
 * FUIPopupManager. CreateWindow loads the chat package, builds and attaches the view, and hands it
 * to SetWindow, which stores the typed view that InitOnAwake uses.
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

public class FUIWindow_ChatRegulationVO : FUIWindowBase
{
    public override void InitOnAwake()
    {
        _fui.m_btn_back.onClick.Set(() =>
        {
            FUIPopupManager.Close(this, false);
        });
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/Chat");

        UI_ChatRegulation ui = UI_ChatRegulation.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_ChatRegulationVO window = new FUIWindow_ChatRegulationVO();
        window.SetWindow(ui);

        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_ChatRegulation;
    }

    protected UI_ChatRegulation _fui;
}
