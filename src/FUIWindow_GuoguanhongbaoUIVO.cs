/*
 * Shows a red-packet popup whose title, buttons and open path depend on the packet type passed in,
 * and reports the outcome through two caller callbacks. ReStart unpacks an ArrayList param, sets
 * the title and controller page, applies the close-button rules and bumps the ad counters. Opening
 * goes through OpenRadPacket, which either opens directly or first plays a reward video.
 * GetRedPacket then asks the server, closes this window and shows the result window.
 * RefreshOLParam re-applies the bottom-button rules at the end of ReStart and again whenever the
 * "REFRESH_OL_PARAM" notification arrives.
 */
using FairyGUI;
using HongBao;
using System;
using System.Collections;

public class FUIWindow_GuoguanhongbaoUIVO : FUIWindowBase
{
    /// <summary>
    /// Set in ReStart and read by RefreshOLParam, OpenRadPacket and GetRedPacket, so ReStart must
    /// run before any of them.
    /// </summary>
    public RedPackManager.GameRedPacket _type;
    private float _money;
    private int _redPacketId;
    /// <summary>
    /// Set in ReStart and read only by RefreshOLParam; nothing in this class sets it back to false,
    /// so once set it stays true for later ReStart calls on this instance.
    /// </summary>
    private bool isShowInsertAd = false;
    /// <summary>
    /// openSuccess runs only after a successful open; cancel runs only from CloseThis, so a
    /// successful open does not trigger it.
    /// </summary>
    private Action openSuccess;
    private Action cancel;
    protected UI_GuoguanhongbaoUI _fui;
   

    public override void InitOnAwake()
    {
        // All three close buttons route through CloseThis, so the cancel callback runs whichever
        // one is tapped.
        this._fui.m_com.m_btn_close.onClick.Add(this.CloseThis);
        this._fui.m_btn_close_banner.onClick.Add(this.CloseThis);
        this._fui.m_com.m_btn_close_chaping.onClick.Add(this.CloseThis);
        this._fui.m_com.m_btn_open.onClick.Add(this.OpenRadPacket);
        this._fui.m_com.m_btn_open_1.onClick.Add(this.OpenRadPacket);
        // The observer is added once here, and RefreshOLParam receives the notification as its
        // optional argument.
        NotificationCenter.DefaultCenter().AddObserver(this, new NotificationCenter.NotificationHandler(this.RefreshOLParam), "REFRESH_OL_PARAM");
    }

    private void CloseThis()
    {
        // The cancel callback runs before the window closes; a null entry at index 2 of the param
        // simply skips it.
        if(cancel != null)
        {
            cancel();
        }
        FUIPopupManager.Close(this);
    }

    public override void ReStart()
    {
        // The param must be an ArrayList holding the type, the success Action and the cancel
        // Action. For family, world and kinGroup an int player id must follow at index 3, or the
        // index or the cast throws.
        ArrayList args = (ArrayList)base.param;
        var t = (RedPackManager.GameRedPacket)args[0];
        openSuccess = (Action)args[1];
        cancel = (Action)args[2];
        _type = t;
        // The title text is cleared first, so newPeople, and family-style types with a player id
        // of 0 or less, show no text left from an earlier opening.
        this._fui.m_com.m_title_text.text = "";
        switch (_type)
        {
            case RedPackManager.GameRedPacket.level:
                this._fui.m_com.m_title.url = "";
                this._fui.m_com.m_title_text.text = "过关红包";
                break;
            case RedPackManager.GameRedPacket.family:
            case RedPackManager.GameRedPacket.world:
            case RedPackManager.GameRedPacket.kinGroup:
                this._fui.m_com.m_title.url = "";
                int playerId = (int)args[3];
                if (playerId > 0)
                {
                    this._fui.m_com.m_title_text.text = ChatMsgHelper.UserPoName(playerId) + "的红包";
                }
                break;
            case RedPackManager.GameRedPacket.newPeople:
                this._fui.m_com.m_title.url = UIPackage.GetItemURL("红包", "img_gbhongbao_title_6");
                break;
        }

        // Page 0 is the default. Page 1 is used for newPeople or Huawei test mode, the same
        // condition under which OpenRadPacket skips the reward video.
        this._fui.m_com.c_type.SetSelectedIndex(0);
        if (_type == RedPackManager.GameRedPacket.newPeople || SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
            this._fui.m_com.c_type.SetSelectedIndex(1);

        // 按钮延时
        UIUtils.SetButtonDelayTime(_fui.m_com.m_btn_close, SingleBase<OnlineParamManager>.Instance().Btn_RedCloseDelayTime());

        Statistics.PopupRedPacket(_type);
        if(SingleBase<OnlineParamManager>.Instance().IsOpenWindowShowInsert())
        {
            isShowInsertAd = true;
            UnityEngine.Debug.Log("ADState:插屏 按钮显示");
        }
        // New-player envelopes do not count toward the interstitial or native counters.
        if (_type != RedPackManager.GameRedPacket.newPeople)
        {
            ADDataManager.RED_PACKAGE_SHOW_INSTER_COUNT++;
            ADDataManager.RED_PACKAGE_SHOW_NATIVE_COUNT++;
        }
        // This must come after isShowInsertAd is set, because RefreshOLParam reads it.
        RefreshOLParam();
        // During the tutorial both close buttons are hidden, so the player can only leave by
        // opening the envelope; outside it they are shown again and the guide hidden.
        if (TutorialUtils.IsTutorial())
        {
            _fui.m_btn_close_banner.visible = false;
            _fui.m_com.m_btn_close.visible = false;
            _fui.m_com.m_guide.visible = true;
        }
        else
        {
            _fui.m_btn_close_banner.visible = true;
            _fui.m_com.m_btn_close.visible = true;
            _fui.m_com.m_guide.visible = false;
        }
    }

    // 底部按钮显示与关闭逻辑
    void RefreshOLParam(Notification notif = null) // 开关 开启(不是新人红包) 底边   +插屏开启(有插屏)   (关闭X)
    {
        // Both are hidden first and shown only when the guide switch is on and the type is not
        // newPeople. The interstitial close button also needs isShowInsertAd. For example, with
        // the switch on, a level type and the flag false, the banner icon shows and the
        // interstitial button stays hidden.
        _fui.m_com.m_btn_close_chaping.visible = false;
        _fui.m_btn_close_banner.m_icon.visible = false;
        if (SingleBase<OnlineParamManager>.Instance().IsADGuideSwitch() && _type != RedPackManager.GameRedPacket.newPeople)
        {
            _fui.m_btn_close_banner.m_icon.visible = true;
            if(isShowInsertAd)
                _fui.m_com.m_btn_close_chaping.visible = true;
        }
    }

    /// <summary>
    /// Passes the type, then the amount, to the GongxiHuodeUI window in that order.
    /// </summary>
    private void ShowDetails(float money)
    {
        ArrayList data = new ArrayList();
        data.Add(_type);
        data.Add(money);
        FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, data);
    }

    private void OpenRadPacket()
    {
        if (_type == RedPackManager.GameRedPacket.newPeople || SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
        {
            GetRedPacket();
            return;
        }
        // A callback type of 1 means the video finished and the packet is opened. Any other type
        // shows desc as a tip and opens nothing.
        ADDataManager.ShowRewardVideo((int type, string desc) =>
        {
            if(type == 1)
            {
                GetRedPacket();
            }
            else
            {
                UIUtils.ShowAutoTip(desc);
            }
        }, Statistics.CoverRedPacketType(_type));
    }
    /// <summary>
    /// Level unless a new-player envelope is opened; set again at each opening.
    /// </summary>
    TeldanexRedPacketManager.RedPacketType sendtype = TeldanexRedPacketManager.RedPacketType.level;
    int stage = 1;
    /// <summary>
    /// The wait indicator is shown before the request and hidden first in the callback, whatever
    /// the outcome. stage stays 1 because nothing in this class changes it.
    /// </summary>
    private void GetRedPacket()
    {
        UIUtils.ShowWait();
        Statistics.ClickOpenRedPacket(_type);
        if (_type == RedPackManager.GameRedPacket.newPeople)
            sendtype = TeldanexRedPacketManager.RedPacketType.newPeople;
        else
            sendtype = TeldanexRedPacketManager.RedPacketType.level;
        TeldanexRedPacketManager.Instance.OpenRedPacket(sendtype, 1, stage, (type, desc, respon) =>
        {
            UIUtils.HideWait();
            if (type == 1)
            {
                SingleBase<RedPackManager>.Instance().UpdateMoney();
                // redamount is parsed with int.Parse, so the server must send a whole-number
                // string.
                _money = int.Parse(respon.redamount);
                _redPacketId = respon.redpacketid;
                NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
                // The window closes through FUIPopupManager directly rather than CloseThis, so
                // cancel is not called. The result window and openSuccess come after the close.
                FUIPopupManager.Close(this);
                Statistics.OpenRedPacketSucceed(_type);
                ShowDetails(_money);

                // 领取成功 调用它、
                if(openSuccess != null)
                {
                    openSuccess();
                }

                TutorialUtils.Tutorial_NewPeopleSucceed(_money);
            }
            else
            {
                UIUtils.ShowAutoTip(desc);
                TutorialUtils.Tutorial_NewPeopleFailed();
            }
        });
    }

    /// <summary>
    /// Loads the HongBao package, creates the view, adds it to GRoot and wraps it in a new instance
    /// through SetWindow, which fills _fui.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        UI_GuoguanhongbaoUI window = UI_GuoguanhongbaoUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_GuoguanhongbaoUIVO _this = new FUIWindow_GuoguanhongbaoUIVO();
        _this.SetWindow(window);
        return _this;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // If the component is not a UI_GuoguanhongbaoUI, the as cast leaves _fui null and
        // InitOnAwake throws on its first access.
        this._fui = window as UI_GuoguanhongbaoUI;
    }
}
