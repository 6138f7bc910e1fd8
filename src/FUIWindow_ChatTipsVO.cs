/*
 * Shows a two-button popup whose layout and text depend on the ChatTipsType passed as the window
 * parameter: sign-in, like or family task. The enum's integer value is used directly as the
 * controller index, so the enum order must match the view's controller pages. The left button only
 * closes the popup. The right button shows a short tip naming the action and then closes. Reward
 * and task counts are local constants.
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

public class FUIWindow_ChatTipsVO : FUIWindowBase
{
    public override void InitOnAwake()
    {
        // The cast needs the popup to be opened with a ChatTipsType, as the chat window's task
        // items do.
        type = (ChatTipsType)param;
        _fui.c_type.SetSelectedIndex((int)type);

        _fui.m_left.text = "知道了";
        _fui.m_btn_left.onClick.Set(Close);

        _fui.m_btn_right.onClick.Set(Click);

        if (type == ChatTipsType.Sign)
        {
            int exp = 10;
            int gold = 100;
            _fui.m_title.text = "打卡";
            _fui.m_desc.text = "打卡即可获得\n家族经验X" + exp + "、金币X" + gold;
            _fui.m_right.text = "打卡";
        }
        else if (type == ChatTipsType.Like)
        {
            int exp = 100;
            int gold = 100;
            _fui.m_title.text = "点赞";
            _fui.m_desc.text = "点赞即可获得\n家族经验X" + exp + "、金币X" + gold;
            // The like layout writes its confirm label to m_right2, while sign-in and task write
            // to m_right.
            _fui.m_right2.text = "点赞";
        }
        else if (type == ChatTipsType.Task)
        {
            int redCount = 10;
            int goldCount = 200;
            int expCount = 50;
            int doneCount = 0;
            int totalCount = 10;
            _fui.m_title.text = "家族任务";
            _fui.m_task1.text = "领取" + redCount + "次红包";
            _fui.m_task2.text = "金币X" + goldCount + " 经验X" + expCount;
            // With the constants above, the label reads "领取任务(0/10)".
            _fui.m_right.text = "领取任务(" + doneCount + "/" + totalCount + ")";
        }
    }

    private void Click()
    {
        if (type == ChatTipsType.Sign)
        {
            UIUtils.ShowAutoTip("打卡");
        }
        else if (type == ChatTipsType.Like)
        {
            UIUtils.ShowAutoTip("点赞");
        }
        else if (type == ChatTipsType.Task)
        {
            UIUtils.ShowAutoTip("领取任务");
        }
        // Close runs for every type, including any value outside the three handled ones.
        Close();
    }

    private void Close()
    {
        FUIPopupManager.Close(this, false);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/Chat");

        UI_ChatTips ui = UI_ChatTips.CreateInstance();
        GRoot.inst.AddChild(ui);

        FUIWindow_ChatTipsVO window = new FUIWindow_ChatTipsVO();
        window.SetWindow(ui);

        return window;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = window as UI_ChatTips;
    }

    private ChatTipsType type;
    protected UI_ChatTips _fui;
}
