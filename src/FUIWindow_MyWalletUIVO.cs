/*
 * Wallet popup. It shows the red-packet balance, WeChat binding, avatar and a list of withdrawal
 * options, and sends a withdrawal for the selected option. ReStart takes an optional close Action,
 * rebuilds the option list and refreshes the user header. The header is also refreshed through the
 * "redpack_NOTIF_REFRESH_USER" notification, which OnDrawDeposits posts after a successful
 * withdrawal. Selection state lives in _selectItem and the static defSelectIndex, which
 * RefreshList and the click handler keep in step through SetSelect.
 */
using FairyGUI;
using HongBao;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class FUIWindow_MyWalletUIVO : FUIWindowBase
{
    private Action _closeAction;
    /// <summary>
    /// 结算协议是否默认为同意
    /// </summary>
    private bool isReadAgreement = true;
    /// <summary>
    /// Mirrors the rows RefreshList adds to the list; the click handler walks it to select one row
    /// and unselect the rest.
    /// </summary>
    private List<UI_Btn_mine_list> items = new List<UI_Btn_mine_list>();
    private UI_Btn_mine_list _selectItem;
    /// <summary>
    /// Static, so the chosen row index carries over to later openings. SetSelect(null) sets it to
    /// -1, so no index matches on the next rebuild.
    /// </summary>
    private static int defSelectIndex = 0;
    protected UI_MyWalletUI _fui;
    /// <summary>
    /// Holds the avatar URL last loaded, so NotifRefreshUser downloads again only when the URL
    /// changes.
    /// </summary>
    private string url = "";

    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, new NotificationCenter.NotificationHandler(this.NotifRefreshUser), "redpack_NOTIF_REFRESH_USER");
        _fui.m_com.m_Btn_guanbi.onClick.Add(() =>
        {
            // The window closes before the close Action from ReStart runs.
            FUIPopupManager.Close(this);
            if (_closeAction != null)
            {
                _closeAction();
            }
        });
        _fui.m_com.m_list.onClickItem.Add((context) =>
        {
            UI_Btn_mine_list item = context.data as UI_Btn_mine_list;
            items.ForEach(xitem =>
            {
                // Rows are matched by Po.id; the matched row is both drawn as selected and
                // recorded through SetSelect.
                if (xitem.Po.id == item.Po.id)
                {
                    xitem.Select();
                    SetSelect(xitem);
                }
                else
                {
                    xitem.UnSelect();
                }
            });
        });
        _fui.m_com.m_btn_txjl.onClick.Add(() =>
        {
            FUIPopupManager.Show(FUIWindowId.MyRecordUI);
        });
        _fui.m_com.m_btn_bindwechat.onClick.Add(() =>
        {
            // Binding needs the manager and a User. Otherwise only a network tip is shown.
            if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null)
            {
                UIUtils.ShowWait();
                Statistics.ClickBindingWechat();
                TeldanexRedPacketManager.Instance.WechatAuth((type, desc, userInf) =>
                {
                    UIUtils.HideWait();
                    if (type == 1)
                    {
                        UIUtils.ShowAutoTip("绑定成功");
                        // After binding succeeds, the withdrawal options are fetched again and
                        // RefreshList rebuilds the rows once they arrive.
                        TeldanexRedPacketManager.Instance.AutoWithdaweGetList(() =>
                        {
                            RefreshList();
                        });
                        Statistics.BindingWechatSucceed();
                    }
                    else
                    {
                        UIUtils.ShowAutoTip(desc);
                    }
                });
            }
            else
            {
                UIUtils.ShowAutoTip("请认检查网络或重启游戏！");
            }
        });
        _fui.m_com.m_btn_agree.onClick.Add(() =>
        {
            // Starts true, so withdrawing works without ever tapping this; each tap flips the flag
            // and the check icon follows it.
            isReadAgreement = !isReadAgreement;
            _fui.m_com.m_btn_agree.m_icon.visible = isReadAgreement;
        });
        _fui.m_com.m_btn_agreement.onClick.Add(() =>
        {
            TeldanexRedPacketManager.Instance.OpenJxAgreement("https://agreement.example/redpacket/protocol/agreement.html");
        });
        _fui.m_com.m_Btn_lingqu.onClick.Add(OnDrawDeposits);
        _fui.m_com.m_teach_touch.visible = false;
    }

    /// <summary>
    /// Drops the current selection, rows and items, then rebuilds from WithdrawListData. In
    /// MelbeTro test mode, options whose money divided by 10000 is below 100 are skipped: "500000"
    /// gives 50 and is skipped, while "1000000" gives 100 and is kept.
    /// </summary>
    private void RefreshList()
    {
        _selectItem = null;
        _fui.m_com.m_list.RemoveChildren();
        items.Clear();
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.WithdrawListData != null)
        {
            for (var xx = 0; xx < TeldanexRedPacketManager.Instance.WithdrawListData.Length; xx++)
            {
                var po = TeldanexRedPacketManager.Instance.WithdrawListData[xx];

                if (SingleBase<OnlineParamManager>.Instance().IsMelbeTroTestMode())
                {
                    if( int.Parse(po.money) / 10000f < 100)
                    {
                        continue;
                    }
                }

                UI_Btn_mine_list item = _fui.m_com.m_list.AddItemFromPool() as UI_Btn_mine_list;
                item.SetItem(po, xx);
                items.Add(item);
                // A row is selected if its index equals defSelectIndex or its tagtype is 1.
                // Several rows can match, and each match calls SetSelect, so the last matching row
                // ends up in _selectItem and defSelectIndex.
                if (defSelectIndex == xx)
                {
                    item.Select();
                    SetSelect(item);
                }
                else if (item.Po.tagtype == 1)
                {
                    item.Select();
                    SetSelect(item);
                }
            }
        }
    }

    private void SetSelect(UI_Btn_mine_list item)
    {
        _selectItem = item;
        if(item == null)
        {
            defSelectIndex = -1;
        }
        else
        {
            defSelectIndex = item.index;
        }
    }

    public override void ReStart()
    {
        // Any param that is not an Action becomes null through the as cast.
        if (param != null)
        {
            _closeAction = param as Action;
        }
        else
        {
            _closeAction = null;
        }
        _fui.m_com.m_touxiang.m_head.m_loader.url = "";
        // Clearing url here makes NotifRefreshUser treat the user's avatar URL as new and load it
        // again.
        url = "";
        _fui.m_com.m_list.RemoveChildren();
        RefreshList();
        NotifRefreshUser();
        // The tips transition plays only when CanTixian reports that a withdrawal is possible.
        if (SingleBase<RedPackManager>.Instance().CanTixian())
        {
            _fui.m_com.t_Tips.Play();
        }
    }

    private void NotifRefreshUser(Notification notif = null)
    {
        // The name replaces the bind button text only when it is non-empty. The balance lines are
        // refreshed on every call.
        if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.username != null && !TeldanexRedPacketManager.Instance.User.username.Equals(""))
        {
            _fui.m_com.m_btn_bindwechat.m_btn_bindwechat.text = TeldanexRedPacketManager.Instance.User.username;
        }
        _fui.m_com.m_Text_hbj.text = SingleBase<RedPackManager>.Instance().GetUIAllMoney() + "红包卷";
        _fui.m_com.m_Text_qian.text = "约" + SingleBase<RedPackManager>.Instance().CoverAboutRMB() + "元";
        // The avatar loads only when the URL is non-empty and differs from the one stored, which
        // avoids a download on every notification.
        if (TeldanexRedPacketManager.Instance && TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.headimgurl != null && !TeldanexRedPacketManager.Instance.User.headimgurl.Equals("") &&
            url != TeldanexRedPacketManager.Instance.User.headimgurl)
        {
            url = TeldanexRedPacketManager.Instance.User.headimgurl;
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(LoadHeadTexture(url));
        }
    }

    IEnumerator LoadHeadTexture(string url)
    {
        // The using block disposes the request after the coroutine resumes. On a network or HTTP
        // error the error is only logged and the loader keeps its current image.
        using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url))
        {
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.Log(uwr.error);
            }
            else
            {
                var texture = DownloadHandlerTexture.GetContent(uwr);
                this._fui.m_com.m_touxiang.m_head.m_loader.texture = new NTexture(texture);
                this._fui.m_com.m_touxiang.m_head.m_loader.fill = FillType.Scale;
            }
        }
    }

    private void OnDrawDeposits()
    {
        // A selected option is checked first, then agreement to the terms; either failure shows a
        // tip and sends nothing.
        if (_selectItem == null)
        {
            UIUtils.ShowAutoTip("请选择一个进行提现！");
            return;
        }
        if (!isReadAgreement)
        {
            UIUtils.ShowAutoTip("请认真阅读结算协议，并同意！");
            return;
        }
        Statistics.ClickTixianBtn(_selectItem.Po.money);
        UIUtils.ShowWait();
        // The server's desc is shown as a tip whatever the outcome.
        TeldanexRedPacketManager.Instance.WithdrawMoney(_selectItem.Po.id, (type, desc) =>
        {
            UIUtils.HideWait();
            Debug.Log("WithdrawMoney:" + desc);
            UIUtils.ShowAutoTip(desc);
            if (type == 1)
            {
                // These notifications refresh this window's header through its own observer and
                // also update the total-money display.
                NotificationCenter.DefaultCenter().PostNotification("redpack_NOTIF_REFRESH_USER");
                NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
                // The selection is checked again because RefreshList or SetSelect(null) may have
                // cleared it while the request was pending.
                if (_selectItem != null)
                {
                    Statistics.TixianSucceed(_selectItem.Po.money);
                    _selectItem.SubNum();
                    _selectItem.RefreshUI();
                    SingleBase<RedPackManager>.Instance().PushUIWithdrawMonty(_selectItem.Po.money);
                    SingleBase<RedPackManager>.Instance().FirstTiXian();
                    // Once the row is locked after SubNum, the selection is cleared, so the next
                    // withdrawal asks the player to pick another option.
                    if (_selectItem.isLock)
                    {
                        SetSelect(null);
                    }
                }
            }
        });
    }

    /// <summary>
    /// 进入手机大师，首次提现微信评价
    /// </summary>
    /// <returns></returns>
    public static IEnumerator FirstOpenChannelComment()
    {
        // Waits one second before opening the channel comment page, then records the event with
        // false.
        yield return new WaitForSeconds(1f);
        BXSDK.OpenChannelComment();
        Statistics.OpenAppstoreComment(false);
    }

    /// <summary>
    /// Builds the view in the HongBao package, adds it to GRoot and wraps it through SetWindow.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        UI_MyWalletUI window = UI_MyWalletUI.CreateInstance(); 
        GRoot.inst.AddChild(window);

        FUIWindow_MyWalletUIVO _this = new FUIWindow_MyWalletUIVO();
        _this.SetWindow(window);
        return _this;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The as cast leaves _fui null for any other component type, and the first member access
        // then throws.
        this._fui = window as UI_MyWalletUI;
    }
}
