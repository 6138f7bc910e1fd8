/*
 * Picks and shows ads (banner, native, interstitial, normal and reward video) for the game, both
 * from what the topmost visible window asks for and from direct calls. SetUIDelgate hooks the
 * popup and interface open and close events so they set a dirty flag, and a per-frame coroutine
 * then runs UpdateUIAction, which finds the first visible window with an ad rule and passes it to
 * ShowBannerAndNative. Each ad request goes to TeldanexAdManagr with an SDK index read from
 * VivoLoopAdUtils. After a hide, an interstitial or a finished video, that index advances and
 * CheckOpenVivoLoopAd refreshes the loop setting from the user's level. While the online
 * shield-all-ads switch is on, every ad entry point returns early, and the video methods call
 * their callback at once with (0, "").
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static class ADDataManager {

    /// <summary>
    /// Each assignment, whatever its value and even if unchanged, first shows an interstitial when
    /// the online IsOpenWindowShowInsert switch is on, then stores the value, so one ++ on this
    /// property triggers one interstitial.
    /// </summary>
    public static int RED_PACKAGE_SHOW_INSTER_COUNT
    {
        get
        {
          return  red_packet_show_inster_count;
        }
        set
        {
            if (SingleBase<OnlineParamManager>.Instance().IsOpenWindowShowInsert())
            {
                ShowInterstialAd();
            }
            red_packet_show_inster_count = value;

        }
    }

    /// <summary>
    /// A plain stored counter: unlike the interstitial counter, assigning it shows no ad.
    /// </summary>
    public static int RED_PACKAGE_SHOW_NATIVE_COUNT
    {

        get
        {
            return red_packet_show_native_count;
        }
        set
        {
           
            red_packet_show_native_count = value;

        }
    }

    static int red_packet_show_inster_count=1;
    static int red_packet_show_native_count = 1;

    /// <summary>
    /// 脏位UI数据
    /// </summary>
    private static bool _dirtyWinodw = false;

    static bool _isVideoReady = false;

    /// <summary>
    /// 当前UI层级设置广告类型
    /// </summary>
    public static void SetUIDelgate()
    {
        // The handlers only mark the layout dirty, so several opens and closes within one frame
        // cost a single UpdateUIAction; assigning with = replaces any handler these managers
        // already held.
        SingleBase<FUIPopupManager>.Instance().closePopupHandle = (window) =>
        {
            _dirtyWinodw = true;
        };
        SingleBase<FUIPopupManager>.Instance().openPopupHandle = (window) =>
        {

            _dirtyWinodw = true;
        };
        SingleBase<FUIManager>.Instance().OpenInterfaceDel = (id) =>
    {
        _dirtyWinodw = true;
    };
        SingleBase<FUIManager>.Instance().CloseInterfaceDel = (id) =>
        {
            _dirtyWinodw = true;
        };
        // Each call starts one more polling loop on the CoroutineManger object.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UpdateChangeWindow());
    }

    /// <summary>
    /// Reapplies the loop-ad setting for the user's current level; every ad path calls it right
    /// after advancing an SDK index, and it does nothing in the online test mode.
    /// </summary>
    public static void CheckOpenVivoLoopAd()
    {
        //测试模式就不用试了
        if (SingleBase<OnlineParamManager>.Instance().IsMelbeTroTestMode())
        {
            return;
        }

        VivoLoopAdUtils.Instance.SetOpenLoopAd(UserDataManager.User.level);

    }
    /// <summary>
    /// Checks the flag once per frame, since yield return 0 resumes on the next frame, and clears
    /// it only after UpdateUIAction returns.
    /// </summary>
    private static IEnumerator UpdateChangeWindow()
    {
        while (true)
        {
            if (_dirtyWinodw)
            {

                UpdateUIAction();
                _dirtyWinodw = false;
            }
            yield return 0;
        }

    }

    /// <summary>
    /// 应该显示什么广告
    /// </summary>
    private static void UpdateUIAction()
    {
        Debug.Log("UpdateUIAction start: " + BXDateUtil.CurrentMs());
        List<FairyGUI.GObject> containers = new List<FairyGUI.GObject>();
        // Only visible root children are candidates, kept in GRoot child order.
        for (int i = 0, cnt = FairyGUI.GRoot.inst.numChildren; i < cnt; ++i)
        {
            var go = FairyGUI.GRoot.inst.GetChildAt(i);
            if (!go.visible) continue;
            containers.Add(go);

        }

        // FairyGUI draws later children over earlier ones, so after reversing, the loop starts
        // from the topmost window.
        containers.Reverse();

        for (int i = 0; i < containers.Count; i++)
        {

            string windowName = containers[i].gameObjectName;

            Debug.Log("sortingOrder:" + windowName + "|" + containers[i].sortingOrder);
            // Finds the managed window config by GameObject name; roots without a config are
            // passed over.
            var vo = SingleBase<FUIManager>.Instance().GetWindowByName(windowName);
            if (vo != null)
            {
                // A type of -1 means no ad rule, so the search moves to the window beneath, and
                // the first window with any rule decides. Example: a top window with (-1, -1) is
                // skipped; the next has banner 1 and native 0, so the native ad is hidden and
                // ShowBannerAndNative shows the banner. If no window has a rule, ads stay as they
                // were.
                if (vo.bannerType != -1 || vo.nativeType != -1)
                {
                    if (vo.bannerType == 0)
                    {
                        //隐藏
                        ShowBanner(false);
                    }
                    if (vo.nativeType == 0)
                    {
                        //隐藏
                        ShowNativeAd(false);
                    }

                    ShowBannerAndNative((FUIWindowId)vo.id, vo.bannerType, vo.nativeType);
                    break;

                }
            }


        }

       
        Debug.Log("UpdateUIAction end--------------" + BXDateUtil.CurrentMs());
    }

    /// <summary>
    /// Red packet windows and GongxiHuodeUI show a single ad: native when IsShowNative is on and
    /// nativeType is not -1, otherwise the banner when bannerType is not -1, so here only -1 blocks
    /// a show. Any other window shows each ad whose type is neither 0 nor -1, and both may show
    /// together.
    /// </summary>
    static void ShowBannerAndNative(FUIWindowId id, int bannnerType, int nativeType)
    {
        if (id == FUIWindowId.RedPacketUI ||
            id == FUIWindowId.RedPacketDetailsUI ||
            id == FUIWindowId.GuoguanhongbaoUI)
        {
            bool isOpenSDK = true;
            if (SingleBase<OnlineParamManager>.Instance().IsShowNative() && isOpenSDK && nativeType != -1)
            {
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayShowNative());
            }
            else
            {
                if (bannnerType != -1)
                {
                    SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayShowBanner());
                }
            }
        }
        else if (id == FUIWindowId.GongxiHuodeUI)
        {
            bool isOpenSDK = true;
            if (SingleBase<OnlineParamManager>.Instance().IsShowNative() && isOpenSDK && nativeType != -1)
            {
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayShowNative());
            }
            else
            {
                if (bannnerType != -1)
                {
                    // This branch shows the banner at once, without the 0.3 second wait used for
                    // red packet windows.
                    ShowBanner(true);
                }
            }
        }
        else
        {
            if (bannnerType != 0 && bannnerType != -1)
            {
                ShowBanner(true);
            }
            if (nativeType != 0 && nativeType != -1)
            {
                ShowNativeAd(true);
            }
        }
    }

    private static IEnumerator DelayShowBanner()
    {
        yield return new WaitForSeconds(0.3f);
        ShowBanner(true);


    }
    private static IEnumerator DelayShowNative()
    {
        yield return new WaitForSeconds(0.5f);
        ShowNativeAd(true);

    }
    #region 视频是否准备好
    public static bool IsVideoReady { get { return _isVideoReady; } }
    #endregion

    #region 显示banner
    /// <summary>
    /// Holds the SDK index used by the last show, so the hide targets that SDK even if the shared
    /// banner index has moved since.
    /// </summary>
    static bool lastBannerState = false;
    static int lastBannerSdkId = 0;

    public static void ShowBanner(bool isShow)
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            return;

        // Repeated show or hide requests are dropped, so only a change of state reaches the SDK.
        if (lastBannerState == isShow)
        {
            return;
        }
        lastBannerState = isShow;
        Debug.Log("ADState Banner:" + (isShow ? "显示" : "隐藏"));
        int bannerIndex = VivoLoopAdUtils.Instance.GetAdSdkIndex(VivoLoopAdUtils.AdType.banner);
        if (isShow)
        {
            TeldanexAdManagr.GetInstance().SetBannerVisiable(isShow, bannerIndex);
            lastBannerSdkId = bannerIndex;
        }
        else
        {
            TeldanexAdManagr.GetInstance().SetBannerVisiable(isShow, lastBannerSdkId);
        }
        // After every hide the banner index advances, so the next show can use another SDK.
        if (!isShow)
        {
            VivoLoopAdUtils.Instance.AddAdSdkIndex(VivoLoopAdUtils.AdType.banner);
            CheckOpenVivoLoopAd();
        }

    }

    #endregion

    #region 显示Native
    static bool lastNativeState = false;
    /// <summary>
    /// Uses the same shield check and duplicate filter as ShowBanner. The hide uses the native
    /// index read now, and in this file that index advances only after a hide, so it matches the
    /// index the show used.
    /// </summary>
    public static void ShowNativeAd(bool isShow)
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            return;

        if (lastNativeState == isShow)
        {
            return;
        }
        lastNativeState = isShow;
        Debug.Log("ADState Native:" + (isShow ? "显示" : "隐藏"));

        int adTypeIndex = VivoLoopAdUtils.Instance.GetAdSdkIndex(VivoLoopAdUtils.AdType.native);

        if (isShow)
        {
            TeldanexAdManagr.GetInstance().ShowNativeAd(adTypeIndex);
        }
        else
        {
            TeldanexAdManagr.GetInstance().HideNativeAd(adTypeIndex);
            VivoLoopAdUtils.Instance.AddAdSdkIndex(VivoLoopAdUtils.AdType.native);
            CheckOpenVivoLoopAd();
        }


    }
    #endregion

    #region 插屏广告
    /// <summary>
    /// There is no duplicate filter: each unshielded call requests one interstitial and then
    /// advances the interstitial index.
    /// </summary>
    public static void ShowInterstialAd()
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
            return;

        Debug.Log("ADState 展示插屏");
        int adTypeIndex = VivoLoopAdUtils.Instance.GetAdSdkIndex(VivoLoopAdUtils.AdType.insert);
        TeldanexAdManagr.GetInstance().ShowInterstitialAd("1", adTypeIndex);
        VivoLoopAdUtils.Instance.AddAdSdkIndex(VivoLoopAdUtils.AdType.insert);


        CheckOpenVivoLoopAd();
    }

    #endregion

    #region 视频广告
    /// <summary>
    /// True from a video request until its SDK callback; a shielded request never sets it.
    /// </summary>
    public static bool IsPlayVideo = false;
    /// <summary>
    /// Inside the callback, action runs before IsPlayVideo is cleared, so the action still sees
    /// true.
    /// </summary>
    public static void ShowNormalVideo(System.Action<int, string> action)
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            action(0, "");
            return;
        }
        IsPlayVideo = true;
        int adTypeIndex = VivoLoopAdUtils.Instance.GetAdSdkIndex(VivoLoopAdUtils.AdType.normalVideo);
        TeldanexAdManagr.GetInstance().ShowVideoAd("1111", (type, desc) =>
        {
            VivoLoopAdUtils.Instance.AddAdSdkIndex(VivoLoopAdUtils.AdType.normalVideo);

            CheckOpenVivoLoopAd();
            action(type, desc);
            IsPlayVideo = false;
        }, adTypeIndex);

    }

    /// <summary>
    /// Counts AutoPlayVideo calls toward the online AutoPlayVideoLoop threshold. It resets here
    /// when force mode is on; otherwise AwardVideoCallback resets it.
    /// </summary>
    public static int autoShowVideoMark = 0;
    public static int autoVideoShowCount = 0;

    /// <summary>
    /// Every call counts, even below AutoPlayVideoLevel. Example with loop 3 and force off: calls
    /// one and two only count, call three reaches 3 and requests a reward video with an empty
    /// callback, and the mark returns to 0 when that video finishes.
    /// </summary>
    public static void AutoPlayVideo()
    {

        autoShowVideoMark++;
        if (UserDataManager.User.level < SingleBase<OnlineParamManager>.Instance().AutoPlayVideoLevel())
        {
            return;
        }
        if (autoShowVideoMark >= SingleBase<OnlineParamManager>.Instance().AutoPlayVideoLoop())
        {
            if (SingleBase<OnlineParamManager>.Instance().IsForceAutoPlayVideo())
            {
                autoShowVideoMark = 0;
            }
            Debug.LogError("自动播放视频:" + UserDataManager.User.level);
            ShowRewardVideo((int result, string desc) =>
            {

            }, Statistics.Video_Point_Name.auto_poup);
        }
    }



    /// <summary>
    /// 展示激励视频
    /// </summary>
    public static void ShowRewardVideo(System.Action<int, string> action, Statistics.Video_Point_Name name)
    {
        if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
        {
            action(0, "");
            return;
        }
        Statistics.VideoClick(name);
        IsPlayVideo = true;
        // Set on each call, so the VideoPlay event reports this caller's point name.
        TeldanexAdManagr.GetInstance().callVideoPlay = () =>
        {
            TeldanexRedPacketManager.Instance.SyncVideoState(3);
            Statistics.VideoPlay(name);
        };
        // The video state goes to 1 at request, to 3 when callVideoPlay fires, and to 2 only on a
        // rewarded finish.
        TeldanexRedPacketManager.Instance.SyncVideoState(1);
        int adTypeIndex = VivoLoopAdUtils.Instance.GetAdSdkIndex(VivoLoopAdUtils.AdType.awardVideo);
        TeldanexAdManagr.GetInstance().ShowRewardVideo("111", (type, desc) =>
        {
            Debug.Log("ShowRewardVideo callback 1:" + type + "|" + desc);
            // A 0 result gets one retry on the next SDK index when there is more than one SDK and
            // loop ads are on, and the retry's result goes straight to AwardVideoCallback.
            // Example: with 3 SDKs, index 2 fails, becomes 3, wraps to 0, and SDK 0 is tried.
            if (type == 0)
            {
                if (TeldanexAdManagr.GetInstance().GetAdsdkCount() > 1)
                {
                    if (VivoLoopAdUtils.Instance.IsOpenLoopAd())
                    {
                        adTypeIndex++;
                        if (adTypeIndex >= TeldanexAdManagr.GetInstance().GetAdsdkCount())
                        {
                            adTypeIndex = 0;
                        }

                        TeldanexAdManagr.GetInstance().ShowRewardVideo("", (type1, desc1) =>
                        {
                            AwardVideoCallback(type1, desc1, action, name);

                        }, adTypeIndex);
                    }
                    else
                    {
                        AwardVideoCallback(type, desc, action, name);
                    }
                }
                else
                {
                    AwardVideoCallback(type, desc, action, name);
                }
            }
            else
            {
                AwardVideoCallback(type, desc, action, name);
            }
            Debug.Log("ShowRewardVideo callback 2:" + type + "|" + desc);
        }, adTypeIndex);
    }

    /// <summary>
    /// Runs once per request, retried or not: it advances the index, clears IsPlayVideo and posts
    /// REFRESH_VIDEO_FINSIH, all before the caller's action runs.
    /// </summary>
    private static void AwardVideoCallback(int type, string desc, System.Action<int, string> action, Statistics.Video_Point_Name name)
    {
        VivoLoopAdUtils.Instance.AddAdSdkIndex(VivoLoopAdUtils.AdType.awardVideo);
        CheckOpenVivoLoopAd();

        IsPlayVideo = false;
        NotificationCenter.DefaultCenter().PostNotification(NotifName.REFRESH_VIDEO_FINSIH);

        // Only type 1 counts as rewarded. Any other type gives action a fixed message instead of
        // the SDK text, and that text goes to VideoFail.
        if (type == 1)
        {
            TeldanexRedPacketManager.Instance.SyncVideoState(2);
            Statistics.VideoSuccess(name);
            action(type, desc);
        }
        else
        {
            action(type, "奖励还没准备好哦！");
            Statistics.VideoFail(name, desc);
        }
        // With force mode off, any finished reward video, manual ones included, restarts the
        // auto-play count.
        if (SingleBase<OnlineParamManager>.Instance().IsForceAutoPlayVideo() == false)
        {
            ADDataManager.autoShowVideoMark = 0;
        }
    }

    #endregion
}
