/*
 * Static helpers for the game's UI flow: loading progress notices, the startup loading sequence,
 * tips, wait overlays, rewarded video and red packet wrappers, and screen transitions. SetConfig
 * waits for TeldanexManager, then requests online parameters, whose callback sets checkOlparam.
 * LoadingRes loads UI packages, initializes the data managers and loads the Battle scene, then
 * hands off to CheckOlFinish. CheckOlFinish waits for that flag before leaving the cover screen.
 * Transitions set the GameState and show, hide or dispose interfaces and popups; several act only
 * in a matching state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIUtils
{

    public static bool IS_FIRST_PLAY_GAME;

    /// <summary>
    /// 进度条的管理 ， 发送通知
    /// </summary>
    /// <param name="value"></param>
    public static void NotifProgress(float value, string text)
    {
        // Receivers of "update_loading" get the value first and the text second only when it is
        // given. For example, NotifProgress(100, null) posts a one-element list.
        ArrayList parame = new ArrayList();
        parame.Add(value);
        if (text!=null)
        {
            parame.Add(text);
        }
            NotificationCenter.DefaultCenter().PostNotification("update_loading", parame);
    }

    public static void SetConfig()
    {
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckTeldanexManager());
    }

    /// <summary>
    /// Set by the online-parameter callback whatever its result; CheckOlFinish waits on it before
    /// startup continues.
    /// </summary>
    private static bool checkOlparam = false;

    /// <summary>
    /// Polls every frame until TeldanexManager.Instance exists, then requests online parameters
    /// once and stops.
    /// </summary>
    private static IEnumerator CheckTeldanexManager()
    {
        // Checks once per frame; the request is sent a single time, and the coroutine then ends.
        while (true)
        {
            if (TeldanexManager.Instance!=null)
            {
                BXSDK.RequestOLParameter((type, desc) =>
                {
                    // Only type 1 posts REFRESH_OL_PARAM and checks the loop ad; every type is
                    // logged and marks the request as answered.
                    if (type == 1)
                    {
                        NotificationCenter.DefaultCenter().PostNotification("REFRESH_OL_PARAM");
                        ADDataManager.CheckOpenVivoLoopAd();
                    }
                    Debug.Log("RequestOLParameter:" + type + "|" + desc);
                    checkOlparam = true;
                });
                yield break;
            }
            yield return 0;
        }
    }

    //整体加载
    public static IEnumerator LoadingRes()
    {
        BXDebugUtil.StartCacheTime();
        UIPackage.AddPackage("UI/ZhuJieMian");
        BXDebugUtil.EndCacheTime("载入资源");
        // Progress moves 10, 15, 20 as each package loads, yielding a frame after each so the
        // loading screen can redraw.
        NotifProgress(10, "载入资源");
        yield return 0;


        UIPackage.AddPackage("UI/HongBao");
        BXDebugUtil.EndCacheTime("载入资源");
        NotifProgress(15, "载入资源");
        yield return 0;

        UIPackage.AddPackage("UI/Game");
        BXDebugUtil.EndCacheTime("载入资源");
        NotifProgress(20, "载入资源");
        yield return 0;

        //还有什么资源加载先加载
        SingleBase<AssetBundlesManager>.Instance().Init();
        // Manager initialization all happens in this one frame, in this order.
        SingleBase<AssetBundlesManager>.Instance().LoadData();

        SingleBase<EveryDayManager>.Instance().Init();
        SingleBase<OnlineRewardManager>.Instance().Init();
        SingleBase<LevelDataManager>.Instance().Init();
        SingleBase<ChatManager>.Instance().Init();
        SingleBase<ExamManager>.Instance().Init();
        SingleBase<HeroManager>.Instance().Init();
        SingleBase<HouseManager>.Instance().Init();
        SingleBase<TeacherManager>.Instance().Init();
        SingleBase<IdiomLevelManager>.Instance().Init();

        bool isLoad = false;

        // The body is empty, so the loop below waits only for one round trip through Loom's
        // background and main-thread dispatch before continuing.
        Loom.RunAsync(() =>
        {
            Loom.QueueOnMainThread(() =>
            {
                isLoad = true;
            });
        });
        while (!isLoad)
        {
            yield return 0;
        }

        NotifProgress(90, "准备数据");

        //预加载游戏场景
        SceneManager.LoadScene("Battle");
        // SceneManager.LoadScene finishes on the next frame, so this yield lets Battle load before
        // progress reports 100.
        yield return 0;
        NotifProgress(100, null);
        yield return 0;

        // The cover package is removed only after the scene and the other packages are in place.
        UIPackage.RemovePackage("UI/FengMian");

        Statistics.LoadMainResFinish();
        Statistics.OpenGameLevel();

        // Leaving the loading screen waits on the online-parameter reply rather than happening
        // here.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckOlFinish());
    }

    /// <summary>
    /// Once checkOlparam is set, disposes the cover and starts LoginSdk. It then opens the main
    /// screen in IsHuaweiTestMode, otherwise the tutorial.
    /// </summary>
    static IEnumerator CheckOlFinish()
    {
        while (true)
        {
            if (checkOlparam)
            {
                FUIManager.DisposeIF(FUIInterfaceId.Cover);
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(LoginSdk());

                if (SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
                {
                    FUIManager.ShowIF(FUIInterfaceId.Main);
                }
                else
                {
                    TutorialUtils.Enter();
                }

                break;
            }
            yield return 0;
        }
        yield break;
       
    }

    private static IEnumerator LoginSdk()
    {
        yield break;
    }

    /// <summary>
    /// 显示自动关闭提示
    /// </summary>
    /// <param name="tip"></param>
    public static void ShowAutoTip(string tip)
    {
        // An empty tip shows nothing.
        if (tip.Equals(""))
        {
            return;
        }
        SingleBase<FUIPopupManager>.Instance().CustomCreateWindow(FUIWindowId.AutoCloseTipUI, tip);
    }

    public static void ShowWait()
    {
        FUIManager.ShowIF(FUIInterfaceId.Wait);
    }

    public static void HideWait()
    {
        FUIManager.HideIF(FUIInterfaceId.Wait);

    }

    public static void ShowWaitControl()
    {
        FUIManager.ShowIF(FUIInterfaceId.WaitControl);

    }

    public static void HideWaitControl()
    {
        FUIManager.HideIF(FUIInterfaceId.WaitControl);

    }


    /// <summary>
    /// 打开激励广告界面,弹框
    /// </summary>
    /// <param name="point"></param>
    /// <param name="success"></param>
    /// <param name="lose"></param>
    public static void OpenRewardVideo(Statistics.Video_Point_Name point, Action success = null, Action lose = null)
    {
        // Result type 1 runs success and records the watch through ChatSaveHelper. Any other type
        // runs lose and shows a tip.
        ADDataManager.ShowRewardVideo((type, desc) =>
        {
            if (type == 1)
            {
                if (success != null)
                {
                    success();
                }
                ChatSaveHelper.Access_WatchSucceed();
            }
            else
            {
                if (lose != null)
                {
                    lose();
                }
                ShowAutoTip("视频刷新太快，请稍后再试！");
            }
        }, point);
    }
	/// <summary>
	/// Wraps openSuccess so a successful open also records the watch; cancel and user are forwarded
	/// unchanged, with user defaulting to -1.
	/// </summary>
	public static void OpenRedpacket(RedPackManager.GameRedPacket type, Action openSuccess = null, Action cancel = null,int user=-1)
	{
		SingleBase<RedPackManager>.Instance().ShowRedPacket(type, delegate
			{
				if (openSuccess!=null)
				{
					openSuccess();
				}
				ChatSaveHelper.Access_WatchSucceed();
			},cancel,user);
	}
    #region 界面切换

    /// <summary>
    /// 切换战斗界面到主界面
    /// </summary>
    public static void BattleToMain()
    {
        // Both paths set Main and dispose the battle interface. From Chat state the player returns
        // to the chat screen with the ChatUI popup, otherwise to the main screen.
        if (Global.IsGameState(GameState.Chat))
        {

            Global.SetGameStage(GameState.Main);
            FUIManager.DisposeIF(FUIInterfaceId.Battle);
            FUIManager.ShowIF(FUIInterfaceId.Chat);
            FUIPopupManager.Show(FUIWindowId.ChatUI, GroupType.Main);
        }
        else
        {
            Global.SetGameStage(GameState.Main);
            FUIManager.DisposeIF(FUIInterfaceId.Battle);
            FUIManager.ShowIF(FUIInterfaceId.Main);
        }



    }

    /// <summary>
    /// 切换主界面到战斗界面
    /// </summary>
    public static void MainToBattle()
    {
        // Main is only hidden, not disposed, so the *ToMain methods can show it again.
        Global.SetGameStage(GameState.Battle);
        FUIManager.HideIF(FUIInterfaceId.Main);
        FUIManager.ShowIF(FUIInterfaceId.Battle);
    }

    /// <summary>
    /// 切换战斗界面到结算界面
    /// </summary>
    public static void BattleToOver(List<string> idiom)
    {
        // Acts only in Battle state, so a repeated call after the state changes shows no second
        // result popup.
        if (Global.IsGameState(GameState.Battle))
        {
            Global.SetGameStage(GameState.Main);
            FUIPopupManager.Show(FUIWindowId.jiesuan, idiom);
        }
    }

    /// <summary>
    /// 切换结算界面到战斗界面
    /// </summary>
    public static void OverToBattle()
    {
        // The red packet popup, when the level qualifies, opens first. The battle resumes
        // immediately, without waiting for its callback.
        Action battle = () =>
        {
            Global.SetGameStage(GameState.Battle);
            FUIPopupManager.Close(FUIWindowId.jiesuan);
            FUIManager.ShowIF(FUIInterfaceId.Battle);
        };
        if(SingleBase<OnlineParamManager>.Instance().IsPopupLevelRedPacket(UserDataManager.User.level))
        {
	        SingleBase<RedPackManager>.Instance().ShowRedPacket(RedPackManager.GameRedPacket.level,
		        delegate
		        {
			        
		        });
        }
        
        battle();
    }

    /// <summary>
    /// 切换结算界面到主界面
    /// </summary>
    public static void OverToMain()
    {
        Global.SetGameStage(GameState.Main);
        FUIManager.DisposeIF(FUIInterfaceId.Battle);
        FUIPopupManager.Close(FUIWindowId.jiesuan);
        FUIManager.ShowIF(FUIInterfaceId.Main);
    }


    public static void MainToExam()
    {
        // The exam runs inside the Battle interface; only the state differs from MainToBattle.
        Global.SetGameStage(GameState.Exam);
        FUIManager.HideIF(FUIInterfaceId.Main);
        FUIManager.ShowIF(FUIInterfaceId.Battle);
    }


    public static void ExamToOver(List<string> idiom = null)
    {

        if (Global.IsGameState(GameState.Exam))
        {
            Global.SetGameStage(GameState.Main);

            // A non-null idiom list means a win and shows Tanc_Win; null shows Tanc_Fail.
            if (idiom != null)
            {
                FUIPopupManager.Show(FUIWindowId.Tanc_Win, idiom);
            }
            else
            {
                FUIPopupManager.Show(FUIWindowId.Tanc_Fail, idiom);
            }
        }
    }

    public static void ExamOverToMain(bool isWin)
    {
        Global.SetGameStage(GameState.Main);
        FUIManager.DisposeIF(FUIInterfaceId.Battle);

        // Closes whichever result popup ExamToOver opened, chosen by isWin.
        if (isWin)
        {
            FUIPopupManager.Close(FUIWindowId.Tanc_Win);
        }
        else
        {
            FUIPopupManager.Close(FUIWindowId.Tanc_Fail);
        }
        FUIManager.ShowIF(FUIInterfaceId.Main);
    }

    public static void ExamFailToExam()
    {
        // Retries the exam from the fail popup; the Battle interface is shown again rather than
        // rebuilt.
        Global.SetGameStage(GameState.Exam);
        FUIPopupManager.Close(FUIWindowId.Tanc_Fail);
        FUIManager.ShowIF(FUIInterfaceId.Battle);
    }



    #endregion


    #region 聊聊界面



    /// <summary>
    /// 从聊聊界面到战斗界面
    /// </summary>
    public static void MainToChatBattle(int id)
    {
        // Leaves the chat group and closes its popup before the battle starts with the given id.
        SingleBase<ChatManager>.Instance().ExitGroup();
        FUIPopupManager.Close(FUIWindowId.ChatUI);

        Global.SetGameStage(GameState.Chat);
        FUIManager.HideIF(FUIInterfaceId.Chat);
        FUIManager.ShowIF(FUIInterfaceId.Battle, id);
    }


    /// <summary>
	/// 其他界面到胜利更换皮肤界面
	/// </summary>
	public static void ChatBattleToOver(List<string> idiom)
    {
        // Acts only in Chat state, and records chat progress before the result popup opens.
        if (Global.IsGameState(GameState.Chat))
        {
            //记录用户进度
            ChatSaveHelper.Main_LevelSucceed();
            Global.SetGameStage(GameState.Main);
            FUIPopupManager.Show(FUIWindowId.Tanc_Over, idiom);
        }
    }

    /// <summary>
    /// 胜利更换皮肤界面到主菜单界面
    /// </summary>
    public static void ChatBattleOverToMain()
    {
        Global.SetGameStage(GameState.Main);
        FUIManager.DisposeIF(FUIInterfaceId.Battle);

        FUIPopupManager.Close(FUIWindowId.Tanc_Over);
        // In IsHuaweiTestMode it returns to the main screen; otherwise it returns to chat with the
        // ChatUI popup.
        if (SingleBase<OnlineParamManager>.Instance().IsHuaweiTestMode())
        {
            FUIManager.ShowIF(FUIInterfaceId.Main);
        }
        else
        {
            FUIManager.ShowIF(FUIInterfaceId.Chat);
            FUIPopupManager.Show(FUIWindowId.ChatUI, GroupType.Main);
            
        }
        TutorialUtils.Tutorial_ReturnMain();
    }



    #endregion

    /// <summary>
    /// 设置播放数值增加的效果
    /// </summary>
    /// <param name="gtext"></param>
    /// <param name="gold"></param>
    /// <param name="time"></param>
    /// <param name="delay"></param>
    public static void SetUpdateGoldAni(GTextField gtext, int gold, float time, float delay = 0)
    {
        // Tweens the field's text from its current integer to gold after delay, writing the
        // truncated value each update. For example, "20" with gold 100 counts up from 20 to 100.
        // Empty or non-integer text is set straight to gold with no animation.
        string startStr = gtext.text;
        int startValue = 0;
        if (!startStr.Equals(""))
        {
            try
            {
                startValue = int.Parse(startStr);
            }
            catch (Exception e)
            {
                gtext.text = gold + "";
                return;
            }
            GTween.To(startValue, gold, time).SetDelay(delay).OnUpdate((v) => { gtext.text = (int)v.value.d + ""; });
        }
        else
        {
            gtext.text = gold + "";
        }
    }

    public static void SetButtonDelayTime(GComponent com, float delayTime)
    {
        float time = 0.1f;
        // The component stays invisible and untouchable during delayTime, fades in over 0.1 s, and
        // becomes touchable again as the fade starts.
        com.alpha = 0;
        com.touchable = false;
        com.TweenFade(1, time).SetDelay(delayTime).OnStart(() => { com.touchable = true; });
    }
}
