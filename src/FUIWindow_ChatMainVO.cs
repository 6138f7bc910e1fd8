/*
 * Lists every chat group that has at least one message and keeps a countdown label on the family
 * group's row ticking once per second. InitOnAwake subscribes to notifications for online
 * parameters, money and message updates, then builds the list and starts the Timer coroutine.
 * Timer runs until DisposeWindow clears StillAlive. A message update rebuilds the list and
 * refreshes the countdown at once, so new rows don't wait for the next tick. ReStart reapplies the
 * visibility and amount label of the withdraw button.
 */
using System.Collections;
using System.Collections.Generic;
using Chat;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using Rubbish;
using FairyGUI;
using LobbyData;
using Protocol;

public class FUIWindow_ChatMainVO : FUIWindowBase
{
    public override void InitOnAwake()
    {
        int notchHeight = Global.GetNotchHeight();
        if (notchHeight > 0)
        {
            // The group list loses exactly the notch height; a zero or negative value leaves it
            // unchanged.
            _fui.m_group.height -= notchHeight;
        }

        NotificationCenter.DefaultCenter().AddObserver(this, RefreshOLParam, "REFRESH_OL_PARAM");
        NotificationCenter.DefaultCenter().AddObserver(this, ReSetAllMoney, "UI_SET_RAD_ALLMONEY");

        _fui.m_btn_tixian.onClick.Add(() =>
        {
            FUIPopupManager.Show(FUIWindowId.MyWalletUI, null);
            Statistics.ClickBtn(Statistics.ClickHomeBtnType.msg_ui_tixian);

        });
        _fui.m_btn_add.visible = false;

        InitGroup();
        StillAlive = true;
        // StillAlive must be true before the coroutine starts, or Timer's first check would end it
        // at once.
        CoroutineManger.GetInstance().StartCoroutine(Timer());

        NotificationCenter.DefaultCenter().AddObserver(this, (Notification Notif) =>
        {
            InitGroup();
            RedTime();
        }, "CHAT_UPDATE_MESSAGE");

        _fui.m_loader.texture = Global.GetNTextureLink("title");

    }

    public override void ReStart()
    {

        RefreshOLParam();
        ReSetAllMoney();

    }

    public override void DisposeWindow()
    {
        base.DisposeWindow();
        StillAlive = false;

    }

    private IEnumerator Timer()
    {
        while (true)
        {
            // The flag is checked before each tick, so after DisposeWindow the loop ends once the
            // current one-second wait finishes.
            if (!StillAlive)
            {
                break;
            }

            RedTime();
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Holds only the family row's countdown labels; InitGroup clears and refills the list on every
    /// rebuild, so labels from pooled items of an earlier build are no longer written.
    /// </summary>
    private List<GTextField> redTimeTexts = new List<GTextField>();
    private void RedTime()
    {
        string counting = "百元红包:" + TimeUtil.TimeToNextDayHHMMSS();
        foreach (GTextField text in redTimeTexts)
        {
            text.text = counting;
        }
    }

    private void InitGroup()
    {
        _fui.m_group.RemoveChildrenToPool();
        redTimeTexts.Clear();
        // Walks every GroupType value below Count in enum order; a group with no chats gets no
        // row.
        for (int i = 0; i < (int)GroupType.Count; i++)
        {
            ChatGroupDetails group = SingleBase<ChatManager>.Instance().GetGroup((GroupType)i);
            if (group.chats.Count > 0)
            {
                UI_GroupItem item = _fui.m_group.AddItemFromPool() as UI_GroupItem;
                item.SetMsg(group);

                if (group.type == GroupType.Family)
                {
                    redTimeTexts.Add(item.m_counting);
                }
            }
        }
    }

    private void RefreshOLParam(Notification notif = null)
    {
        // When red packets are off the button is hidden; otherwise the same check is true, so the
        // assignment below shows it.
        if (!SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket())
        {
            _fui.m_btn_tixian.visible = false;
            return;
        }
        _fui.m_btn_tixian.visible = SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket();
    }

    public void ReSetAllMoney(Notification notif = null)
    {
        // The label is RedPackManager's amount string followed by the currency character.
        _fui.m_btn_tixian.m_title.text = SingleBase<RedPackManager>.Instance().CoverAboutRMB() + "元";
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/Chat");

        UI_ChatMain ui = UI_ChatMain.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_ChatMainVO window = new FUIWindow_ChatMainVO();
        window.SetWindow(ui);

        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_ChatMain;
    }

    private bool StillAlive;
    protected UI_ChatMain _fui;
}
