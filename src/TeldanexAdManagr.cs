/*
 * Routes banner, native, interstitial, video and splash ad commands from game code to an ad plugin
 * through BXSDKManager.NotifySdkUnified, with per-call parameters serialized to JSON. The single
 * instance's constructor subscribes to two SDK notifications. It also starts a coroutine that
 * builds a weight-sorted plugin list once the plugin config is available. Callers pick a plugin by
 * index into that list. A call whose index is past the list end falls back to the first installed
 * plugin from a fixed chain, which includes every call made before the list is filled. A video
 * callback is stored until the next ad-result notification fires it once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using BestHTTP;
using LitJson;



/// <summary>
/// Banner parameters that LitJson serializes for createBanner. CacheBannerParam sets show, which
/// records the visibility wanted for that cached entry.
/// </summary>
public class BannerParams
{
    public string id;
    public string location;
    public string width;
    public string heigh;
    public bool show;

    public BannerParams(string id, string location, string width, string heigh)
    {
        this.id = id;
        this.location = location;
        this.width = width;
        this.heigh = heigh;
    }
}

public class TeldanexAdManagr
{
    public static bool customNotAd = false;
    /// <summary>
    /// Created when the class is first used, so the constructor's observer registration and config
    /// coroutine run at that moment. The private constructor keeps this as the only instance.
    /// </summary>
    private static TeldanexAdManagr instance = new TeldanexAdManagr();

    public static TeldanexAdManagr GetInstance()
    {
        return instance;
    }

    public static string OL_AD_OPEN = "TELDANEX_AD_OPEN";
    

    /// <summary>
    /// Completion callback of the latest ShowVideoAd or ShowRewardVideo call. A newer call
    /// overwrites one that has not fired, and NotifAdShowResult clears it after one use.
    /// </summary>
    private System.Action<int,string> callback;

    /// <summary>
    /// Invoked by NotifVideoPlay when a notification arrives with type 1. It is not cleared after
    /// use, so it fires on every such notification.
    /// </summary>
    public System.Action callVideoPlay;

    /// <summary>
    /// Used as a stack of banner parameters: CacheBannerParam pushes onto the end and
    /// RemoveCurBannerCanche pops from it, so the last element is the current banner.
    /// </summary>
    private List<BannerParams> _lastBannerParam = new List<BannerParams>();

    /// <summary>
    /// Ad plugins sorted by descending weight. An index into this list is the sdkIndex accepted by
    /// the public ad methods.
    /// </summary>
    private List<ADSdkWeight>  _adsdkWeight = new List<ADSdkWeight>();




    /// <summary>
    /// 不销毁的，一般不会有多实例
    /// </summary>
    private TeldanexAdManagr()
    {
        // Observers are registered once here. Because the instance is never replaced, the handlers
        // stay subscribed for the whole run.
        BXSDKTools.AddObserver(this, NotifAdShowResult, "23001");
        BXSDKTools.AddObserver(this, NotifVideoPlay, "23004");
        SetConfig();
    }

    /// <summary>
    /// 根据下标获取平台
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ADSdkWeight GetSdkWeight(int index) {
        // An out-of-range index gives null rather than an exception, including any index before
        // CheckSdkPlugin has filled the list. GetSdkWeigthName turns that null into an empty
        // string.
        if (index < 0 || index >= _adsdkWeight.Count)
            return null;
        return _adsdkWeight[index];
    }

    public string GetSdkWeigthName(int index) {
        ADSdkWeight bean = GetSdkWeight(index);
        return bean == null ? "" : bean.pluginName;
    }

    public int GetAdsdkCount() {
        return _adsdkWeight.Count;
    }

    /// <summary>
    /// 根据配置获取插件顺序(有权重的情况)
    /// </summary>
    private void SetConfig() {
        // The plugin config may not be loaded yet when the instance is built, so a coroutine polls
        // for it instead of reading it here.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckSdkPlugin());
    }

    /// <summary>
    /// 由于原来的sdk的开放性，陚平台不能世界获取插件信息，现在检测
    /// </summary>
    /// <returns></returns>
    IEnumerator CheckSdkPlugin() {
        // Polls every 0.2 seconds, with no limit, until the plugin config is non-null. It then
        // collects each plugin whose AD_PLUGIN parameter is non-empty and uses that parameter as
        // an integer weight. Plugins without the parameter are left out of the list and are
        // reachable only through CallAndroidMethod's fallback chain.
        _adsdkWeight.Clear();
        while (true)
        {
            var gameJsonconfig = BXGameConfigManager.GetPluginConfig();
            if (gameJsonconfig != null)
            {
                foreach (var j in gameJsonconfig.plugin.Keys)
                {
                    //防止格式错误
                    var bean = gameJsonconfig.plugin[j];
                    if (!bean.GetParam("AD_PLUGIN").Equals("")) {
                        int weight = BXGameConfigManager.GetPluginParamInt(j, "AD_PLUGIN");
                        ADSdkWeight weightBean = new ADSdkWeight();
                        weightBean.bean = bean;
                        weightBean.pluginName = j;
                        weightBean.weight = weight;
                        _adsdkWeight.Add(weightBean);
                    }
                }

                //降序
                _adsdkWeight.Sort((a,b)=>{ return -a.weight.CompareTo(b.weight); });
                // After the descending sort, index 0 holds the highest weight; for example,
                // weights 5, 20, 10 become 20, 10, 5. List.Sort is not stable, so plugins with
                // equal weights may come out in any order. Ending the coroutine here means the
                // config is read only once.
                yield break;
            }
            else
                yield return new WaitForSeconds(0.2f);
        }

        
    }

            


    /// <summary>
    /// Fixed to true, so the guards in CreateBanner and SetBannerVisiable never return early.
    /// </summary>
    public static bool IsUseBanner()
    {
        return true;
    }

    public static bool IsTeldanexAwardAD()
    {
        return true;
    }

    /// <summary>
    /// Fixed to true, so ShowInterstitialAd always goes on to send the call.
    /// </summary>
    public static bool IsTeldanexInterstitial()
    {
        return true;
    }

    /// <summary>
    /// The plugin receives a JSON object with id, location, width, heigh and show fields, which
    /// LitJson takes from the public fields.
    /// </summary>
    public void CreateBanner(BannerParams param, int sdkIndex = 0)
    {
        if (!IsUseBanner())
            return;
        CallAndroidMethod("createBanner", JsonMapper.ToJson(param), sdkIndex);
    }

    /// <summary>
    /// Pushes a new entry and returns it without creating a banner; showing a banner still takes a
    /// separate CreateBanner call.
    /// </summary>
    public BannerParams CacheBannerParam(bool isShow, string id, string location, string width, string heigh)
    {
        BannerParams param = new BannerParams(id, location, width, heigh);
        param.show = isShow;
        _lastBannerParam.Add(param);
        return param;
    }

    /// <summary>
    /// Pops the current banner and returns the one beneath it, which becomes current. For example,
    /// with entries A, B, C it removes C and returns B. It returns null both on an empty stack and
    /// when the popped entry was the last one.
    /// </summary>
    public BannerParams RemoveCurBannerCanche()
    {
        if (_lastBannerParam.Count == 0)
            return null;
        _lastBannerParam.RemoveAt(_lastBannerParam.Count - 1);
        if (_lastBannerParam.Count == 0)
            return null;
        return _lastBannerParam[_lastBannerParam.Count - 1];

    }
    public int GetCancheCount()
    {
        return _lastBannerParam.Count;
    }

    /// <summary>
    /// Removes the banner through whichever plugin sdkIndex selects and leaves the cached banner
    /// stack untouched.
    /// </summary>
    public void RemoveBanner(int sdkIndex = 0)
    {
        CallAndroidMethod("removeBanner", "", sdkIndex);
    }

    /// <summary>
    /// Both the show and the hide call send an empty payload.
    /// </summary>
    public void SetBannerVisiable(bool visiable, int sdkIndex = 0)
    {
        if (!IsUseBanner())
            return;
        if (visiable)
            CallAndroidMethod("showBanner", "", sdkIndex);
        else
            CallAndroidMethod("hideBanner", "", sdkIndex);

    }

    /// <summary>
    /// 显示原生广告
    /// </summary>
    public void ShowNativeAd(int sdkIndex = 0)
    {
        CallAndroidMethod("showNativeAd", "", sdkIndex);
    }

    public void HideNativeAd(int sdkIndex = 0)
    {
        CallAndroidMethod("hideNativeAd", "", sdkIndex);
    }

    class InterstitialParams
    {
        public string id;
        public InterstitialParams(string id)
        {
            this.id = id;
        }
    }
    /// <summary>
    /// The id is sent as a JSON object with a single id field; InterstitialParams exists to give
    /// the JSON that shape.
    /// </summary>
    public void ShowInterstitialAd(string id, int sdkIndex = 0)
    {
        if (!IsTeldanexInterstitial())
            return;

        InterstitialParams param = new InterstitialParams(id);
        CallAndroidMethod("showInsertionAd", JsonMapper.ToJson(param), sdkIndex);

    }

    class VideoParams
    {
        public string id;
        public VideoParams(string id)
        {
            this.id = id;
        }
    }

    /// <summary>
    /// Any earlier callback that has not yet fired is replaced, so only the most recent request
    /// receives the result.
    /// </summary>
    public void ShowVideoAd(string id, System.Action<int, string> callback, int sdkIndex = 0)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        CallAndroidMethod("showVideoAd", JsonMapper.ToJson(param), sdkIndex);
    }

    /// <summary>
    /// Shares the single callback slot with ShowVideoAd, so whichever of the two is called last
    /// receives the next ad result.
    /// </summary>
    public void ShowRewardVideo(string id, System.Action<int, string> callback, int sdkIndex = 0)
    {
        this.callback = callback;
        VideoParams param = new VideoParams(id);
        CallAndroidMethod("showRewardVideo", JsonMapper.ToJson(param), sdkIndex);
    }

    /// <summary>
    /// 开屏广告的显示是否自动跳入正常的启动页
    /// </summary>
    /// <param name="on"></param>
    /// <param name="sdkIndex"></param>
    public void SetSplashActivityOn(string on = "1", int sdkIndex = 0) {
        // The on value is sent as the raw payload, not wrapped in JSON.
        CallAndroidMethod("SetSplashActivityOn", on, sdkIndex);
    }

    void CallIosBannerMethod(string methodName, string json = "")
    {
        // Addresses the fixed plugin name BUAd rather than the weighted list.
        BXSDKManager.NotifySdkUnified("BUAd", methodName, json);
    }

    /// <summary>
    /// Chooses the target plugin: the weighted entry at sdkIndex when one exists, otherwise the
    /// first plugin in the fixed chain that BXGameConfigManager reports as present. If nothing
    /// matches, the call is dropped without any error.
    /// </summary>
    void CallAndroidMethod(string methodName, string json, int sdkIndex = 0)
    {
        //根据插件个数和下标循环调用插件
        if (_adsdkWeight.Count > 0 && sdkIndex < _adsdkWeight.Count)
        {
            BXSDKManager.NotifySdkUnified(_adsdkWeight[sdkIndex].pluginName, methodName, json);
        }
        else
        {
            // The order of this chain sets the priority used when the weighted list is empty or
            // the index is beyond it.
            if (BXGameConfigManager.IsBePlugin("bxTeldanexAd_ij"))
                BXSDKManager.NotifySdkUnified("bxTeldanexAd_ij", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd_Ad"))
                BXSDKManager.NotifySdkUnified("bxTeldanexAd_Ad", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxTeldanexAd"))
                BXSDKManager.NotifySdkUnified("bxTeldanexAd", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxqihooAd"))
                BXSDKManager.NotifySdkUnified("bxqihooAd", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxOppoAd"))
                BXSDKManager.NotifySdkUnified("bxOppoAd", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxVivoAd"))
                BXSDKManager.NotifySdkUnified("bxVivoAd", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bx4399Ad"))
                BXSDKManager.NotifySdkUnified("bx4399Ad", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxToutiaoAd"))
                BXSDKManager.NotifySdkUnified("bxToutiaoAd", methodName, json);
            else if (BXGameConfigManager.IsBePlugin("bxUcAd"))
                BXSDKManager.NotifySdkUnified("bxUcAd", methodName, json);
        }

        
    }


    /// <summary>
    /// Passes the result type and desc to the stored video callback and then clears it, so each ad
    /// result reaches at most one caller. A result that arrives with no pending callback is
    /// dropped.
    /// </summary>
    private void NotifAdShowResult(Notification notify)
    {
        BXNotifyDataBean data = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = data.param;
        string handlerName = BXSDKTools.GetDicString(param, "handlerName");
        string desc = BXSDKTools.GetDicString(param, "desc");
        if (callback != null)
            callback(data.type, desc);
        callback = null;
    }

    private void NotifVideoPlay(Notification notify)
    {
        BXNotifyDataBean data = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = data.param;
        string desc = BXSDKTools.GetDicString(param, "desc");
        // Only type 1 triggers callVideoPlay; all other types are ignored.
        if (data.type == 1) {
            if (callVideoPlay != null)
                callVideoPlay();
        }

    }

    /// <summary>
    /// 插件权重
    /// </summary>
    public class ADSdkWeight
    {
        /// <summary>
        /// Read from the plugin's AD_PLUGIN parameter; higher values sort earlier in the list.
        /// </summary>
        public int weight;
        public string pluginName;
        //bean，里面是平台信息
        public BXPluginBean bean;
    }
}
