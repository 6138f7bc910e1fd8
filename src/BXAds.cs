/*
 * Picks and plays video ads across a fixed set of channel ad plugins, keeping a capped play count
 * per plugin that is stored in PlayerPrefs as JSON. Awake loads or seeds that count table,
 * subscribes to the plugin show and prepare notifications, and registers each enabled plugin with
 * an ascending weight. GetReadyAD sends a prepare query to each eligible registered plugin and
 * reports the first one that answers success, or an empty name once all have failed.
 * PlayAwardVideo or PlayVideo then asks that plugin to show, and NotifAdShowResult delivers the
 * outcome. The shared _sdkAdState flag lets only one query or playback run at a time.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Pairs a registered plugin name with its weight. SetHandlerWeight sorts the registered list
/// ascending by weight, and that order is the order in which GetReadyAD sends its prepare queries.
/// </summary>
public class HanderNameWeight
{
    public string handlerName;
    public int weight;
    public HanderNameWeight(string name, int _weigth)
    {
        weight = _weigth;
        handlerName = name;
    }
}
public class BXAds : MonoBehaviour
{
    public const string AD_METHODNAME_SHOW = "showVideoAd";
    public const string AD_METHODNAME_AWARD_SHOW = "showRewardVideo";
    public const string AD_METHODNAME_ISPREPARE = "IsVideoPrepare";
    public const string AD_METHODNAME_BANNER_DESTROY = "HideBanner";
    public const string AD_METHODNAME_SHOWSPLASHAD = "showSplashAd";
    public const string ANDROID_AD_SPLASH = "ad_splash";
    public const string ANDROID_AD_INTERSTITIAL = "ad_interstitial";
    public const string ANDROID_AD_BANNER = "ad_banner";
    public const string AD_HANDER_UNITY = "Unity";
    public const string AD_HANDER_VUNGLE = "Vungle";
    public const string AD_HANDER_APPLOVIN = "Applovin";
    public const string AD_HANDER_MINTEGRAL = "Mintegral";
    public const string AD_HANDER_ADMOB = "AdMob";
    public const string AD_VIDEO_COUNT_BUAD = "AD_VIDEO_COUNT_BUAD";
    public const string BUAD_HANDLER = "BUAd";

    /// <summary>
    /// Per-plugin play state, serialized to PlayerPrefs through LitJson. playCountMax defaults to
    /// 4, so after four counted plays GetReadyAD skips the plugin unless the query is forced or
    /// SetADPlayMax changes the cap.
    /// </summary>
    class ADHandler
    {
        public int playCount = 0;
        public string handlerName;
        public int playCountMax = 4;
    }
    private const string AD_SAVE = "ad_save_1";
    private static BXAds _instance;
    public static BXAds Instance { get { return _instance; } }

    /// <summary>
    /// Keyed by plugin name. Only enabled plugins get entries, because AddHandlerState returns
    /// without adding anything for a plugin that is not enabled.
    /// </summary>
    private Dictionary<string, ADHandler> _adHandlerState = null;
    private List<HanderNameWeight> _registerHander = new List<HanderNameWeight>();
    /// <summary>
    /// Busy flag shared by prepare rounds and playback. It is set to processed when either starts
    /// and back to normal when its result arrives or it ends early.
    /// </summary>
    private BXSDKADState _sdkAdState = BXSDKADState.normal;

    /// <summary>
    /// Plugins whose prepare answer is still pending for the current GetReadyAD round. It is
    /// emptied once a success arrives or every plugin has failed, and after that NotifPrepareResult
    /// ignores further prepare notifications.
    /// </summary>
    private Dictionary<string, ADHandler> _checkAdPrepare = new Dictionary<string, ADHandler>();
    private Action<string> _getReadyAdResultAction;
    private Action<int, string> _isShowResultAction;

    /// <summary>
    /// Replaces the pending show callback. NotifAdShowResult only acts while a callback is set, and
    /// it clears the callback after one call.
    /// </summary>
    public void setResultAction(Action<int, string> action)
    {
        this._isShowResultAction = action;
    }

    void Awake()
    {
        _instance = this;
        // When nothing is saved, or the saved JSON cannot be mapped, the table is rebuilt with
        // zero counts and saved at once.
        if (!Load())
        {
            _adHandlerState = new Dictionary<string, ADHandler>();
            this.AddHandlerState("bxOppoAd");
            this.AddHandlerState("bxTeldanexAd");
            this.AddHandlerState("bxqihooAd");
            this.AddHandlerState("bxVivoAd");
            this.AddHandlerState("bx4399Ad");
            this.AddHandlerState("bxToutiaoAd");
            this.AddHandlerState("bxUcAd");
            Save();
        }


        NotificationCenter.DefaultCenter().AddObserver(this, NotifAdShowResult, BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_AD_SHOW);
        NotificationCenter.DefaultCenter().AddObserver(this, NotifPrepareResult, BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_AD_PREPARE);
        // Weights follow this listing order among the enabled plugins. For example, if only
        // bxOppoAd and bxVivoAd are enabled, they get weights 1 and 2.
        int idx = 0;
        if (BXGameConfigManager.IsBePlugin("bxOppoAd"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bxOppoAd", idx);
            _registerHander.Add(hn);
        }
        if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bxTeldanexAd", idx);
            _registerHander.Add(hn);
        }
        if (BXGameConfigManager.IsBePlugin("bxqihooAd"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bxqihooAd", idx);
            _registerHander.Add(hn);
        }
        if (BXGameConfigManager.IsBePlugin("bxVivoAd"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bxVivoAd", idx);
            _registerHander.Add(hn);
        }
        if (BXGameConfigManager.IsBePlugin("bx4399Ad"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bx4399Ad", idx);
            _registerHander.Add(hn);
        }
        if (BXGameConfigManager.IsBePlugin("bxToutiaoAd"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bxToutiaoAd", idx);
            _registerHander.Add(hn);
        }
        if (BXGameConfigManager.IsBePlugin("bxUcAd"))
        {
            ++idx;
            HanderNameWeight hn = new HanderNameWeight("bxUcAd", idx);
            _registerHander.Add(hn);
        }


    }
    /// <summary>
    /// Removes only the first registered entry with a matching name, then stops. Later prepare
    /// rounds skip that plugin; a name that is not in the list leaves it unchanged.
    /// </summary>
    public void RemoveHander(string handleName)
    {
        for (int i = 0;i < _registerHander.Count;i ++)
        {
            string name = _registerHander[i].handlerName;
            if( handleName.Equals(name))
            {
                _registerHander.Remove(_registerHander[i]);
                return;
            }
        }
    }
    /// <summary>
    /// Handles a plugin's show result. Only a success from a rewarded play counts: it adds one to
    /// that plugin's play count and saves the table. PlayAwardVideo clears isForcePlayVideo, while
    /// PlayVideo sets it, so PlayVideo successes are never counted. The busy flag is reset, and the
    /// stored callback runs once and is cleared, so a second result without a new play is dropped.
    /// </summary>
    public void NotifAdShowResult(Notification notify)
    {
        if (_isShowResultAction != null)
        {
            BXNotifyDataBean data = (BXNotifyDataBean)notify.Object;
            var param = data.param;
            string handlerName = BXSDKTools.GetDicString(param, "handlerName");
            string desc = BXSDKTools.GetDicString(param, "desc");

            if (data.type == BXNotifyConfig.UNIFIED_SUCCESS && !isForcePlayVideo)
            {
                ADHandler h = GetHandlerState(handlerName);
                h.playCount++;
                Save();
            }
            _sdkAdState = BXSDKADState.normal;
            _isShowResultAction(data.type, desc);
            _isShowResultAction = null;
        }
    }

    /// <summary>
    /// Collects prepare answers for the current round. The first success passes its plugin name to
    /// the waiting callback and clears the pending set, so later answers hit the early return. Each
    /// failure removes its own plugin, and when the last one fails the callback gets an empty
    /// string. Example: with three pending and the answers fail, success, fail, the caller gets the
    /// success name and the last fail is ignored.
    /// </summary>
    public void NotifPrepareResult(Notification notify)
    {
        if (_checkAdPrepare.Count == 0)
            return;
        BXNotifyDataBean data = (BXNotifyDataBean)notify.Object;
        var param = data.param;
        string handlerName = BXSDKTools.GetDicString(param, "handlerName");

        if (data.type == BXNotifyConfig.UNIFIED_SUCCESS)
        {
            _sdkAdState = BXSDKADState.normal;
            ADHandler h = GetHandlerState(handlerName);
            _getReadyAdResultAction(handlerName);
            _checkAdPrepare.Clear();
        }
        else
        {
            _checkAdPrepare.Remove(handlerName);
            if (_checkAdPrepare.Count == 0)
            {
                _sdkAdState = BXSDKADState.normal;
                _getReadyAdResultAction(string.Empty);
            }
        }


    }

    /// <summary>
    /// Creates an entry with zero plays and the default cap. Dictionary.Add throws on a name that
    /// is already present, so callers only pass names that are not yet in the table.
    /// </summary>
    private ADHandler AddHandlerState(string handerName)
    {
        if (!BXGameConfigManager.IsBePlugin(handerName))
        {
            return null;
        }
        ADHandler h = new ADHandler();
        h.handlerName = handerName;
        _adHandlerState.Add(handerName, h);
        return h;
    }

    /// <summary>
    /// Adds an entry on demand when a loaded table lacks an enabled plugin, so every enabled plugin
    /// gets an entry. It returns null for a plugin that is not enabled.
    /// </summary>
    private ADHandler GetHandlerState(string handerName)
    {
        if (!BXGameConfigManager.IsBePlugin(handerName))
        {
            return null;
        }
        ADHandler v = null;
        if (!_adHandlerState.TryGetValue(handerName, out v))
        {
            v = AddHandlerState(handerName);
        }
        return v;
    }

    /// <summary>
    /// Returns false for a missing key or for JSON that LitJson cannot map, which makes Awake
    /// rebuild the defaults. Returning true leaves the parsed table in place.
    /// </summary>
    private bool Load()
    {
        string info = PlayerPrefs.GetString(AD_SAVE, string.Empty);
        if (info.Equals(string.Empty))
            return false;
        try
        {
            _adHandlerState = JsonMapper.ToObject<Dictionary<string, ADHandler>>(info);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        return false;
    }

    /// <summary>
    /// Writes the whole table. Counts and caps changed through SetAdPlayCount or SetADPlayMax are
    /// persisted only when a later save happens, such as a counted success.
    /// </summary>
    private void Save()
    {
        string info = JsonMapper.ToJson(_adHandlerState);
        PlayerPrefs.SetString(AD_SAVE, info);
    }

    /// <summary>
    /// Every ad request goes through here. Nothing is sent for a plugin that is not enabled;
    /// otherwise the method name and parameter go to BXSDKManager.NotifySdkUnified unchanged.
    /// </summary>
    private static void CallADSDK(string handlerName, string methodName, string param)
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return;
        }
        BXSDKManager.NotifySdkUnified(handlerName, methodName, param);
    }



    /// <summary>
    /// The optional ad type string becomes the call parameter. An empty default sends an empty
    /// parameter.
    /// </summary>
    private void CallShowAwardVideo(string handlerName, string androidAdType = "")
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return;
        }
        CallADSDK(handlerName, AD_METHODNAME_AWARD_SHOW, androidAdType);
    }

    private void CallShowVideo(string handlerName, string androidAdType = "")
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return;
        }
        CallADSDK(handlerName, AD_METHODNAME_SHOW, androidAdType);
    }


    private void CallCheckPrepare(string handlerName, string androidAdType = "")
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return;
        }
        CallADSDK(handlerName, AD_METHODNAME_ISPREPARE, androidAdType);
    }

    /// <summary>
    /// A weight of -1 changes nothing and skips the sort. Otherwise every entry with that name
    /// takes the new weight and the list is re-sorted ascending; List.Sort is not stable, so
    /// entries with equal weights may change places. Example: with Oppo at 1 and Vivo at 2,
    /// SetHandlerWeight("bxOppoAd", 5) moves Vivo to the front.
    /// </summary>
    public void SetHandlerWeight(string handlerName, int weigth)
    {
        foreach (var hn in this._registerHander)
        {
            if (hn.handlerName.Equals(handlerName) && weigth != -1)
            {
                hn.weight = weigth;
            }
        }
        if (weigth != -1)
        {
            _registerHander.Sort((x, y) =>
            {
                return x.weight.CompareTo(y.weight);
            });
        }
    }

    /// <summary>
    /// Changes the cap in memory only. It has no effect for a plugin that is not enabled.
    /// </summary>
    public void SetADPlayMax(string handlerName, int max)
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return;
        }
        ADHandler v = GetHandlerState(handlerName);
        v.playCountMax = max;
    }

    public void SetAdPlayCount(string handlerName, int count)
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return;
        }
        ADHandler v = GetHandlerState(handlerName);
        v.playCount = count;
    }

    /// <summary>
    /// Returns 0 for a plugin that is not enabled, the same value as an enabled plugin with no
    /// counted plays.
    /// </summary>
    public int AdPlayCount(string handlerName)
    {
        if (!BXGameConfigManager.IsBePlugin(handlerName))
        {
            return 0;
        }
        ADHandler v = GetHandlerState(handlerName);
        return v.playCount;
    }

    /// <summary>
    /// Sends the given JSON as the parameter of the rewarded-show method. It does not set
    /// _sdkAdState or a result callback, so any result that arrives goes to whatever callback is
    /// stored at that moment.
    /// </summary>
    public void PlayBannerOrInterstitial(string handler, string json)
    {
        if (!BXGameConfigManager.IsBePlugin(handler))
        {
            return;
        }
        CallShowAwardVideo(handler, json);
    }


    public void DestroyBanner()
    {
        
    }

    /// <summary>
    /// Sends the splash request to one plugin only: the first enabled one in this order. This order
    /// differs from the registration order in Awake, since bxqihooAd is checked before
    /// bxTeldanexAd. With no plugin enabled, nothing is sent.
    /// </summary>
    public static void showSplashAd()
    {
        if(BXGameConfigManager.IsBePlugin("bxOppoAd"))
        {
            CallADSDK("bxOppoAd", AD_METHODNAME_SHOWSPLASHAD, "");

        }else if (BXGameConfigManager.IsBePlugin("bxqihooAd"))
        {
            CallADSDK("bxqihooAd", AD_METHODNAME_SHOWSPLASHAD, "");

        }else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
        {
            CallADSDK("bxTeldanexAd", AD_METHODNAME_SHOWSPLASHAD, "");

        }
        else if (BXGameConfigManager.IsBePlugin("bxVivoAd"))
        {
            CallADSDK("bxVivoAd", AD_METHODNAME_SHOWSPLASHAD, "");

        }
        else if (BXGameConfigManager.IsBePlugin("bx4399Ad"))
        {
            CallADSDK("bx4399Ad", AD_METHODNAME_SHOWSPLASHAD, "");

        }
        else if (BXGameConfigManager.IsBePlugin("bxToutiaoAd"))
        {
            CallADSDK("bxToutiaoAd", AD_METHODNAME_SHOWSPLASHAD, "");

        }
        else if (BXGameConfigManager.IsBePlugin("bxUcAd"))
        {
            CallADSDK("bxUcAd", AD_METHODNAME_SHOWSPLASHAD, "");

        }

    }


    /// <summary>
    /// Starts one prepare round. While a round or playback holds the busy flag, the caller gets an
    /// empty name at once. Otherwise the code queries, in list order, each registered plugin under
    /// its cap (or every registered plugin when isForce is true), then stores the callback for
    /// NotifPrepareResult. Example: with caps of 4, Oppo at 4 plays and Vivo at 1, and isForce
    /// false, only Vivo is queried.
    /// </summary>
    public void GetReadyAD(Action<string> action, bool isForce, string androidAdType = "")
    {
        if (_sdkAdState == BXSDKADState.processed)
        {
            Debug.Log("GetReadyAD 正在查询");
            action.Invoke(string.Empty);
            return;
        }
        _sdkAdState = BXSDKADState.processed;
        _checkAdPrepare.Clear();
        List<ADHandler> handlerList = new List<ADHandler>();
        for (int i = 0; i < _registerHander.Count; ++i)
        {
            var hn = _registerHander[i];
            string handlerName = hn.handlerName;
            ADHandler h = GetHandlerState(handlerName);
            Debug.Log("_registerHander " + h +"payCount =" + h.playCount+" | max=" + h.playCountMax);
            if (isForce || h.playCount < h.playCountMax)
            {
                _checkAdPrepare.Add(handlerName, h);
                handlerList.Add(h);
            }
        }

        // With no eligible plugin, the flag is released and the caller gets an empty name
        // synchronously, before this method returns.
        if (handlerList.Count == 0)
        {
            Debug.Log("GetReadyAD 没有可用的handler");
            _sdkAdState = BXSDKADState.normal;
            action.Invoke(string.Empty);
            _checkAdPrepare.Clear();
            return;
        }

        for (int i = 0; i < handlerList.Count; ++i)
        {
            ADHandler h = handlerList[i];
            CallCheckPrepare(h.handlerName, androidAdType);
        }
        handlerList.Clear();
        _getReadyAdResultAction = action;
    }

    /// <summary>
    /// Tells NotifAdShowResult whether the current play is excluded from the play count: false for
    /// PlayAwardVideo, true for PlayVideo.
    /// </summary>
    private bool isForcePlayVideo;

    /// <summary>
    /// Plays a rewarded video through the plugin name that GetReadyAD returned. If a query or play
    /// is already in progress, the caller gets CALLBACK_CODE.processed at once. Otherwise the busy
    /// flag stays set until NotifAdShowResult reports the result.
    /// </summary>
    public void PlayAwardVideo(string prepareHanderName, Action<int, string> action, string androidAdType = "")
    {

        if (_sdkAdState != BXSDKADState.normal)
        {
            action(CALLBACK_CODE.processed, "正在播放");
            return;
        }
        isForcePlayVideo = false;
        _sdkAdState = BXSDKADState.processed;
        _isShowResultAction = action;
        ADHandler h = this.GetHandlerState(prepareHanderName);
        CallShowAwardVideo(prepareHanderName, androidAdType);
    }
    /// <summary>
    /// Same flow as PlayAwardVideo, but it uses the plain show method and sets isForcePlayVideo, so
    /// a success does not count toward the cap.
    /// </summary>
    public void PlayVideo(string prepareHanderName, Action<int, string> action, string androidAdType = "")
    {

        if (_sdkAdState != BXSDKADState.normal)
        {
            action(CALLBACK_CODE.processed, "正在播放");
            return;
        }
        isForcePlayVideo = true;
        _sdkAdState = BXSDKADState.processed;
        _isShowResultAction = action;
        ADHandler h = this.GetHandlerState(prepareHanderName);
        CallShowVideo(prepareHanderName, androidAdType);
    }

    /// <summary>
    /// True when every entry in the table has reached its cap, and also when the table is empty.
    /// Entries are checked whether or not their plugin is still in the registered list.
    /// </summary>
    public bool IsVideoCountMax()
    {
        foreach (ADHandler h in _adHandlerState.Values)
        {
            if (h.playCount < h.playCountMax)
            {
                return false;
            }
        }
        return true;
    }
}
