/*
 * Chooses which ad plugin index to use for each ad type, rotating through an order read from
 * online parameters once looping is switched on. Init creates per-type state starting at index 0
 * and starts a coroutine that waits for the online parameters. It also registers for the
 * install-source notification and asks the channel SDK for that source. The install source selects
 * which parameter keys are read. A notification that arrives after the coroutine has read the
 * order therefore does not change the order. GetAdSdkIndex and AddAdSdkIndex take effect only
 * after SetOpenLoopAd has enabled looping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VivoLoopAdUtils
{
    public const string NOTIFY_CHECK_INSTALL_USER = "1901";
    private static VivoLoopAdUtils _instance;
    const string LOOP_AD_INDEX = "LOOP_AD_INDEX";
    const string OPEN_LOOP_AD_CONDTION = "OPEN_LOOP_AD_CONDTION";

    public const string APPSTORE_USER = "55";
    public const string BUY_USER = "19";
    public static VivoLoopAdUtils Instance {
        get {
            if (_instance == null)
            {
                _instance = new VivoLoopAdUtils();
                
            }
            return _instance;
        }
    }

    /// <summary>
    /// Starts as the store-user source. Only a notification carrying the buy-user code changes it,
    /// and nothing changes it back.
    /// </summary>
    private string install_source = APPSTORE_USER;


    public enum AdType {
        awardVideo = 0,//激励广告
        normalVideo = 1,//由于上报上的限制，只要视频广告都是激励广告的等级
        banner = 2,
        insert =3,
        native = 4,// 原生
        /// <summary>
        /// Count is the number of real ad types and bounds the loop in Init.
        /// </summary>
        Count,


    }

    Dictionary<AdType, VivoLoopAdData> _dic = new Dictionary<AdType, VivoLoopAdData>();

    /// <summary>
    /// count is the position in sdkId of the plugin index to use next for that type.
    /// </summary>
    public class VivoLoopAdData {
        public int count;
        public List<int> sdkId = new List<int>();
    }


    /// <summary>
    /// Must run only once, because a second call adds duplicate keys to _dic and throws.
    /// </summary>
    public void Init() {
        _isOpenLoopAd = false;
        
        for (int i = 0; i < (int)AdType.Count; i++) {
            VivoLoopAdData data = new VivoLoopAdData();
            // The default order holds the single index 0, so every type uses the top-weighted
            // plugin until the online order loads.
            data.sdkId.Add(0);
            _dic.Add((AdType)i, data);
        }
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckOLParam());

        NotificationCenter.DefaultCenter().AddObserver(this, NotifInstallUserSource, NOTIFY_CHECK_INSTALL_USER);
        GetVivoUserSource();
    }

    private void GetVivoUserSource() {
        Debug.Log("获取用户安装来源");
        BXSDKManager.NotifyChannelSdk("getInstallSourceInfo");
    }

    private void NotifInstallUserSource(Notification notify) {
        BXNotifyDataBean data = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> param = data.param;
        string msg = BXSDKTools.GetDicString(param, "desc");
        if (msg.Equals(VivoLoopAdUtils.BUY_USER))
        {
            install_source = VivoLoopAdUtils.BUY_USER;
        }
        Debug.Log("获取用户安装来源:" + install_source);
    }

    public bool IsBuyUser() {
        return install_source.Equals(BUY_USER);
    }

    IEnumerator CheckOLParam() {
        int count = 0;
        while (true) {
            if (TeldanexManager.Instance != null && TeldanexManager.Instance.IsOLParamSucceed())
            {
                // Each character of the value is a 1-based digit that becomes a 0-based index; for
                // example, "213" becomes 1, 0, 2. Every ad type gets the same order. A non-digit
                // character makes int.Parse throw inside the coroutine.
                string sdkId = BXSDK.GetOLStrParameter(LOOP_AD_INDEX + "_" + install_source);
                if (!sdkId.Equals("") && !sdkId.Equals("-1"))
                {
                    List<int> list = new List<int>();
                    for (int i = 0; i < sdkId.Length; i++)
                    {
                        int index = (int.Parse(sdkId.ToCharArray()[i] + ""))-1;
                        list.Add(index);
                    }
                    foreach (var data in _dic.Values)
                    {
                        data.sdkId.Clear();
                        data.sdkId.AddRange(list);
                    }

                }
                yield break;
            }
            else
                yield return new WaitForSeconds(0.2f);
            // Gives up after about 300 polls of 0.2 seconds, roughly one minute, and keeps the
            // default order.
            count++;
            if (count > 300)
                yield break;
        }
    }

    /// <summary>
    /// Enables looping once condtion reaches the online threshold for this install source. A
    /// threshold of 0 or less keeps looping off. Nothing here turns looping off again.
    /// </summary>
    public void SetOpenLoopAd(int condtion)
    {
        int minCondtion = BXSDK.GetOLIntParameter(OPEN_LOOP_AD_CONDTION+"_"+install_source);
        if (minCondtion <= 0)
            return;
        if (condtion >= minCondtion)
            _isOpenLoopAd = true;

    }

    /// <summary>
    /// True only when the plugin chosen for native ads at the current rotation position has one of
    /// the two names checked here. An index beyond the weighted list gives an empty name, and so
    /// false.
    /// </summary>
    public bool isBeShowNative() {
        int nativeIndex = GetAdSdkIndex(AdType.native);
        string plugin = TeldanexAdManagr.GetInstance().GetSdkWeigthName(nativeIndex);
        if (plugin.Equals("bxTeldanexAd_ij") || plugin.Equals("bxTeldanexAd_Ad"))
            return true;
        return false;
    }

    /// <summary>
    /// Returns the index at the current rotation position without advancing it; AddAdSdkIndex is
    /// what moves the position on.
    /// </summary>
    public int GetAdSdkIndex(AdType type) {
        if (!_isOpenLoopAd)
            return 0;
        VivoLoopAdData data = _dic[type];
        return data.sdkId[data.count];
    }


    /// <summary>
    /// Advances the position and wraps it at the end of the list. With the order 1, 0, 2, count
    /// goes 0, 1, 2, 0.
    /// </summary>
    public void AddAdSdkIndex(AdType type) {
        if (!_isOpenLoopAd)
            return;
        VivoLoopAdData data = _dic[type];
        data.count += 1;
        if (data.count >= data.sdkId.Count)
            data.count = 0;
    }

    private bool _isOpenLoopAd = false;

    /// <summary>
    /// 是否开启循环广告，如果已经开启则循环
    /// </summary>
    /// <returns></returns>
    public bool IsOpenLoopAd()
    {
        return _isOpenLoopAd;
    }

}
