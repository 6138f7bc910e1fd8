/*
 * Turns game events into BXStatisticsManage calls: each method sends a fixed event name with a
 * label built from ids, enum member names, or the current user's level and page. Two private
 * helpers format labels: getLevelDesc as level_page, and GetGameDesc as a mode prefix plus level
 * id. The game and task methods also feed BXStatisticsManage's level start, finish and exit
 * tracking, which needs the same label at both ends. ExitStage reports the top popup window, or
 * else the current interface, with on_pause and exit_app_level events. The video methods receive
 * the Video_Point_Name that ADDataManager carries through its reward video flow.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Statistics
{
    /// <summary>
    /// ClickBtn sends these by member name, so renaming a member changes the reported label.
    /// </summary>
    public enum ClickHomeBtnType
    {
        //home
        home_answer,
        home_exam,
        home_build,
        home_parentsMeeting,
        home_recruit,

        //home2
        msg_ui_tixian,
        tab_msg_ui,
        tab_game_ui,

        in_chat_family,
        in_chat_world,
        in_chat_redgroup,

        chat_world_face,
        chat_world_input,
        chat_world_send,

        chat_redgroup_face,
        chat_redgroup_input,
        chat_redgroup_send,

    }

    /// <summary>
    /// Sent as the member name through name + "", and used as the dictionary key in VideoFail.
    /// </summary>
    public enum Video_Point_Name
    {
        red_none,
        auto_poup,//自动播放
        red_family,
        red_world,
        red_kinGroup,
        red_level,
        online_triple,
        game_tips,
    }

    /// <summary>
    /// Example: level 12 with page 3 gives "12_3"; leaving out page gives "12_0".
    /// </summary>
    private static string getLevelDesc(int levelId, int page = 0)
    {
        return levelId.ToString() + "_" + page;
    }

    /// <summary>
    /// Example: Battle with level 5 gives "_battle5". Any state other than the three listed falls
    /// through to the same "_chat" prefix as Chat.
    /// </summary>
    private static string GetGameDesc(GameState type, int levelId)
    {
        switch (type)
        {
            case GameState.Battle:
                return "_battle" + levelId;
            case GameState.Exam:
                return "_exam" + levelId;
            case GameState.Chat:
                return "_chat" + levelId;
        }

        return "_chat" + levelId;
    }

    #region 游戏内事件

    public static void SetUserLogin(string userId, string loginCannel)
    {
        BXStatisticsManage.Instance.ProfileSignIn(userId, loginCannel);
    }

    /// <summary>
    /// The same label goes to the level_start event and to StartLevel, so GameWin or ExitGame must
    /// get the same state and level id to close that level.
    /// </summary>
    public static void InGame(GameState type, int levelId)
    {
        string name = GetGameDesc(type, levelId);
        BXStatisticsManage.Instance.Event("level_start", name);
        BXStatisticsManage.Instance.StartLevel(name);
    }

    public static void GameWin(GameState type, int levelId)
    {

        string name = GetGameDesc(type, levelId);
        BXStatisticsManage.Instance.Event("level_win", name);
        BXStatisticsManage.Instance.FinishLevel(name);
    }
    /// <summary>
    /// Only closes level tracking; unlike GameWin, it sends no separate event.
    /// </summary>
    public static void ExitGame(GameState type, int levelId)
    {
        string name = GetGameDesc(type, levelId);
        BXStatisticsManage.Instance.ExitLevel(name);
    }

    #endregion

    #region 任务事件
    /// <summary>
    /// Example: id 7 gives "task_7"; the prefix keeps tasks apart from game level labels in the
    /// same tracking.
    /// </summary>
    public static void TaskStart(int id)
    {
        string name = "task_" + id;
        BXStatisticsManage.Instance.StartLevel(name);
    }

    public static void TaskFinish(int id)
    {
        string name = "task_" + id;
        BXStatisticsManage.Instance.FinishLevel(name);
    }

    #endregion

    #region 聊天内发送
    /// <summary>
    /// 点击发送按钮
    /// </summary>
    public static void ClickSendMsg()
    {
        var eventKey = "click_sendMsg";
        BXStatisticsManage.Instance.Event(eventKey);
    }

    /// <summary>
    /// 发送信息成功
    /// </summary>
    /// <param name="msg"></param>
    public static void SendMsgSuccess(string msg)
    {
        var eventKey = "send_msg";
        BXStatisticsManage.Instance.Event(eventKey, msg);
    }

    /// <summary>
    /// 发送信息发送失败
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="count"></param>
    public static void SendFail(string msg, int count)
    {
        // Sends a parameter map instead of a single label, with the text under desc and the count
        // as a string.
        Dictionary<string, string> sendParam = new Dictionary<string, string>();
        sendParam.Add("desc", msg);
        sendParam.Add("count", count.ToString());
        var eventKey = "send_fail";
        BXStatisticsManage.Instance.Event(eventKey, sendParam);
    }

    #endregion

    #region AD
    #endregion

    #region 正常分支事件
    /// <summary>
    /// The label is the member name, for example "home_exam".
    /// </summary>
    public static void ClickBtn(ClickHomeBtnType type)
    {
        BXStatisticsManage.Instance.Event("click_home_btn", type.ToString());
    }
    public static void UserUpgrade(int level)
    {
        BXStatisticsManage.Instance.Event("user_upgrade", level.ToString());
    }
    public static void LoadMainResFinish()
    {
        BXStatisticsManage.Instance.Event("loadmainres_finish");
    }
    public static void LoadFirstResStart()
    {
        BXStatisticsManage.Instance.Event("loadfirstres_start");
    }
    #endregion

    #region 红包相关 
    public static void In_Cover()
    {
        BXStatisticsManage.Instance.Event("in_cover");
    }
    public static void Click_RedBtn()
    {
        BXStatisticsManage.Instance.Event("click_main_redbtn");
    }
    public static void Click_RedAward()
    {
        BXStatisticsManage.Instance.Event("click_main_redbtn_award");
    }
    public static void Click_RedAwardGoodLuck()
    {
        BXStatisticsManage.Instance.Event("click_main_redbtn_goodluck");
    }
    public static void MainInRedPacket()
    {
        // The label is the current user's level and page as built by getLevelDesc.
        var stepDesc = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("main_in_redpacket", stepDesc);
    }
    public static void RedPacketInTXList()
    {
        var stepDesc = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("redmain_in_redlist", stepDesc);
    }
    public static void ClickBindingWechat()
    {
        var stepDesc = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("click_bindingwechat", stepDesc);
    }
    public static void BindingWechatSucceed()
    {
        var stepDesc = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        BXStatisticsManage.Instance.Event("bindingwechat_succeed", stepDesc);
    }
    /// <summary>
    /// The money text is appended as given. Example: level 4, page 2 and money "0.3" give
    /// "4_2_0.3".
    /// </summary>
    public static void ClickTixianBtn(string money)
    {

        var stepDesc = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        stepDesc = stepDesc + "_" + money;
        BXStatisticsManage.Instance.Event("clicktixian_btn", stepDesc);
    }
    public static void TixianSucceed(string money)
    {
        var stepDesc = getLevelDesc(UserDataManager.User.level, UserDataManager.User.page);
        stepDesc = stepDesc + "_" + money;
        BXStatisticsManage.Instance.Event("tixianSucceed_succeed", stepDesc);
    }
    /// <summary>
    /// id + "" turns the number into its decimal text.
    /// </summary>
    public static void AchievementSucceed(int id)
    {
        var eventDsc = id + "";
        BXStatisticsManage.Instance.Event("achievement_succeed", eventDsc);
    }
    public static void AchievementAward(int id)
    {
        var eventDsc = id + "";
        BXStatisticsManage.Instance.Event("achievement_award", eventDsc);
    }
    public static void SignSucceed(int day)
    {
        var eventDsc = day + "";
        BXStatisticsManage.Instance.Event("sign", eventDsc);
    }
    /// <summary>
    /// type + "" sends the member name of the red packet kind.
    /// </summary>
    public static void PopupRedPacket(RedPackManager.GameRedPacket type)
    {
        var eventDsc = type + "";
        BXStatisticsManage.Instance.Event("popup_redpacket", eventDsc);
    }
    public static void ClickOpenRedPacket(RedPackManager.GameRedPacket type)
    {
        var eventDsc = type + "";
        BXStatisticsManage.Instance.Event("click_open_redpacket", eventDsc);
    }
    public static void OpenRedPacketSucceed(RedPackManager.GameRedPacket type)
    {
        var eventDsc = type + "";
        BXStatisticsManage.Instance.Event("open_redpacket_success", eventDsc);
    }
    public static void ClickATM()
    {
        BXStatisticsManage.Instance.Event("click_atm", "");
    }
    public static void ClickGetATMMoney()
    {
        BXStatisticsManage.Instance.Event("click_atm_get_award", "");
    }
    public static void GetATMMoneySucceed()
    {
        BXStatisticsManage.Instance.Event("atm_get_award_succeed", "");
    }
    /// <summary>
    /// The label is "1" when isLevel is true and "2" otherwise.
    /// </summary>
    public static void OpenAppstoreComment(bool isLevel)
    {
        BXStatisticsManage.Instance.Event("open_appstore_comment", isLevel ? "1" : "2");
    }
    public static void LoginSdk()
    {
        BXStatisticsManage.Instance.Event("login_sdk", "");
    }
    public static void LoginSuccess()
    {
        BXStatisticsManage.Instance.Event("login_sdk_success", "");
    }
    public static void LoginCannel()
    {
        BXStatisticsManage.Instance.Event("login_sdk_fail", "");
    }
    public static void OpenSanxuanyi()
    {
        BXStatisticsManage.Instance.Event("popup_sanxuanyi", "");
    }
    /// <summary>
    /// Sends nothing unless EveryDayManager's IsAfterFirst holds; the label joins its hand string
    /// and the user level with an underscore.
    /// </summary>
    public static void OpenGameLevel()
    {
        if (SingleBase<EveryDayManager>.Instance().IsAfterFirst())
        {
            string hand = SingleBase<EveryDayManager>.Instance().GetStatisticsHand();
            int level = UserDataManager.User.level;
            BXStatisticsManage.Instance.Event("open_app_level", hand + "_" + level);
        }

    }

    /// <summary>
    /// Joins hand, window id name and level with underscores; with hand A and level 8, a
    /// GuoguanhongbaoUI exit gives "A_GuoguanhongbaoUI_8".
    /// </summary>
    public static void ExitGameLevel(FUIWindowId iId)
    {
        string hand = SingleBase<EveryDayManager>.Instance().GetStatisticsHand();
        int level = UserDataManager.User.level;
        BXStatisticsManage.Instance.Event("exit_app_level", hand + "_" + iId + "_" + level);
    }
    /// <summary>
    /// Battle exits also append the user's page, so one level is split by page; other interfaces
    /// match the window overload's format.
    /// </summary>
    public static void ExitGameLevel(FUIInterfaceId iId)
    {
        string hand = SingleBase<EveryDayManager>.Instance().GetStatisticsHand();
        int level = UserDataManager.User.level;
        if (iId == FUIInterfaceId.Battle)
        {
            int page = UserDataManager.User.page;
            BXStatisticsManage.Instance.Event("exit_app_level", hand + "_" + iId + "_" + level + "_" + page);
        }
        else
        {
            BXStatisticsManage.Instance.Event("exit_app_level", hand + "_" + iId + "_" + level);
        }
    }

    /// <summary>
    /// Called only from ExitStage, when the top window is GuoguanhongbaoUI.
    /// </summary>
    static void RedPacketExitAPP(RedPackManager.GameRedPacket type)
    {
        int level = UserDataManager.User.level;
        BXStatisticsManage.Instance.Event("redpacket_exitapp", type + "_" + level);
    }

    public static void ClickOnlineBtn()
    {
        BXStatisticsManage.Instance.Event("click_online_btn", "");
    }
    public static void GetOnlineAwardSucceed(int id)
    {
        BXStatisticsManage.Instance.Event("get_online_award_succeed", id + "");
    }
    public static void GetOnlineAwardFail(int id)
    {
        BXStatisticsManage.Instance.Event("get_online_award_fail", "");
    }

    /// <summary>
    /// A popup window takes priority: if GetTopControlWindow returns one, only that window is
    /// reported. With no window and an invalid current interface, nothing is sent.
    /// </summary>
    public static void ExitStage()
    {

        FUIWindowId windowId = FUIWindowId.WindowId_Invaild;
        var windowBase = SingleBase<FUIPopupManager>.Instance().GetTopControlWindow();
        if (windowBase != null)
        {
            windowId = windowBase.Id;
            Debug.Log("cur windowId" + windowId);
            BXStatisticsManage.Instance.Event("on_pause_window", windowId + "");
            if (windowId == FUIWindowId.GuoguanhongbaoUI)
            {
                // Reads the window config's red packet kind so the exit is also logged under
                // redpacket_exitapp.
                FUIWindow_GuoguanhongbaoUIVO window = (FUIWindow_GuoguanhongbaoUIVO)windowBase;
                if (window != null)
                {
                    RedPacketExitAPP(window._type);
                }
            }
            // on_pause_window goes out first, then exit_app_level for the same window.
            Statistics.ExitGameLevel(windowId);
        }
        else
        {
            var id = SingleBase<FUIManager>.Instance().GetCurInterface();
            if(id == FUIInterfaceId.InterfaceId_Invaild)
            {
                return;
            }
            Debug.Log("cur FUIInterfaceId" + id);
            BXStatisticsManage.Instance.Event("on_pause_interface", id + "");
            if (id == FUIInterfaceId.Battle)
            {
                Statistics.ExitGameLevel(id);
            }
            else
            {
                Statistics.ExitGameLevel(id);
            }
        }
    }

    /// <summary>
    /// ShowRewardVideo sends this on each unshielded request, VideoPlay fires through
    /// callVideoPlay, and VideoSuccess fires on a rewarded finish.
    /// </summary>
    public static void VideoClick(Statistics.Video_Point_Name name)
    {
        BXStatisticsManage.Instance.Event("video_click", name + "");
    }
    public static void VideoPlay(Statistics.Video_Point_Name name)
    {
        BXStatisticsManage.Instance.Event("video_play", name + "");
    }
    public static void VideoSuccess(Statistics.Video_Point_Name name)
    {
        BXStatisticsManage.Instance.Event("video_success", name + "");
    }

    /// <summary>
    /// Only level, family, world and kinGroup red packets have their own point names; any other
    /// kind maps to red_none.
    /// </summary>
    public static Video_Point_Name CoverRedPacketType(RedPackManager.GameRedPacket redpacket)
    {
        switch (redpacket)
        {
            case RedPackManager.GameRedPacket.level:
                return Video_Point_Name.red_level;
            case RedPackManager.GameRedPacket.family:
                return Video_Point_Name.red_family;
            case RedPackManager.GameRedPacket.world:
                return Video_Point_Name.red_world;
            case RedPackManager.GameRedPacket.kinGroup:
                return Video_Point_Name.red_kinGroup;
            default:
                return Video_Point_Name.red_none;
        }

    }
    /// <summary>
    /// The point name is the only key and the failure text its value, so failures group per point;
    /// the text is the SDK's, which AwardVideoCallback withholds from its caller.
    /// </summary>
    public static void VideoFail(Statistics.Video_Point_Name name, string desc)
    {
        Dictionary<string, string> sendParam = new Dictionary<string, string>();
        sendParam.Add(name + "", desc);
        BXStatisticsManage.Instance.Event("video_fail", sendParam);
    }
    #endregion
}
