/*
 * Runs one login at a time and hands its result to a caller's delegate. Login moves _state from
 * normal to login, stores the delegate in _temp and asks the channel SDK to log in; NotifyResult
 * later gets the outcome through the login notification subscribed in Awake. UserSuccessCallback
 * and UserErrorCallBack invoke the stored delegate and then return _state to normal, which lets
 * the next Login proceed. A register path sends game, channel, imei and version to a statistics
 * server, keeps the returned uid in PlayerPrefs as JSON and builds a BXUserInfo from it.
 * GetUserUCLogin exchanges a session id for an account id that replaces the current uid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using ChannelEnum;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 用户信息
/// </summary>
public class BXUserInfo
{
    /// <summary>
    /// 用户Id
    /// </summary>
    public string uid;

    /// <summary>
    /// 参数
    /// </summary>
    public Dictionary<String, string> param;



    /// <summary>
    /// 获取相关参数的值
    /// 文档的字段名  属性|是否必须|内容XP|示例
    /// Uid|必须|用户UID.对每个用户唯一|
    /// openId|必须|用户openID.(带渠道信息)|
    /// nickName|非必须|用户昵称|
    /// sex|非必须|性别(0未知,1男，2女）|
    /// pic|非必须|头像url|
    /// sign|非必须|签名（md5)|
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetParamValue(string key)
    {
        // A missing key yields "" instead of throwing, so GetParamValue("sex") on a user without
        // that entry returns "".
        if (param.ContainsKey(key))
        {
            return param[key];
        }

        return "";
    }
}

public class BXSDKUserManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance is null until a component has awoken, and the last one to wake
    /// replaces any earlier one.
    /// </summary>
    private static BXSDKUserManager _instance;
    /// <summary>
    /// PlayerPrefs key holding the cached BXSDKUserCacheInfo JSON; an empty stored string counts as
    /// no cache.
    /// </summary>
    private const string BX_USER_CACHE_KEY = "quatatorUserCacheKey";

    public static BXSDKUserManager Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Filled from PlayerPrefs by GetCacheInf or from a successful register, and read by
    /// createGMSdkUser for uid and nickName.
    /// </summary>
    private BXSDKUserCacheInfo _userCacheInf;
    private BXUserInfo _sdkUserInf;
    /// <summary>
    /// Holds the server's newUser flag from the last successful register.
    /// </summary>
    private bool _isNewUser;

    /// <summary>
    /// Holds the version and delegate of the pending login; each accepted Login overwrites both,
    /// and the success and error helpers call its callback, which stays null until a Login has set
    /// it.
    /// </summary>
    private BXSDKUserLoginTemp _temp = new BXSDKUserLoginTemp();

    public BXUserInfo SdkUserInf
    {
        get => _sdkUserInf;
        set => _sdkUserInf = value;
    }

    /// <summary>
    /// Re-entry guard: normal means idle and login means an outcome is awaited.
    /// </summary>
    private BXSDKState _state = BXSDKState.normal;

    void Awake()
    {
        _instance = this;

        Debug.Log("BXSDKUserManagerInit!");

        // Routes login notifications to NotifyResult for the lifetime of this component.
        BXSDKTools.AddObserver(this, NotifyResult, BXNotifyConfig.NOTIFY_DATA_ID_LOGIN);
    }

    public void ForceUser(BXUserInfo sdkUserInf)
    {
        // Replaces the user directly without touching _state or any callback.
        _sdkUserInf = sdkUserInf;
    }

    void NotifyResult(Notification notify)
    {
        // Results that arrive while no login is pending are dropped, so no stale delegate gets
        // called.
        if (_state != BXSDKState.login)
        {
            return;
        }

        BXNotifyDataBean dataBean = (BXNotifyDataBean) notify.Object;
        Dictionary<String, string> param = dataBean.param;
        String desc = BXSDKTools.GetDicString(param, "desc");
        // Only UNIFIED_SUCCESS counts as success; any other type ends the login with the "desc"
        // entry as the error text.
        switch (dataBean.type)
        {
            case BXNotifyConfig.UNIFIED_SUCCESS:
                // param:["user"] = "{uid:"",param:{key:"",key:""}}"
                String userJson = BXSDKTools.GetDicString(param, "user");
                BXSDKLogUtil.DebugForceLog("userJson:" + userJson);

                PraseUserJson(userJson);
                break;
            default:
                UserErrorCallBack(desc);
                break;
        }
    }

    void PraseUserJson(string json)
    {
        try
        {
            // LitJson fills uid and the param dictionary by field name from the "user" JSON.
            _sdkUserInf = JsonMapper.ToObject<BXUserInfo>(json);
        }
        catch (Exception e)
        {
            BXSDKLogUtil.DebugForceLog("解析Notify UserJson错误:" + json + " e:" + e);
            // If parsing throws, the assignment never happens, so _sdkUserInf keeps its earlier
            // value and only the error is reported.
            UserErrorCallBack("渠道错误");
            return;
        }

        UserSuccessCallback("成功登录!", _sdkUserInf);
    }

    void UserErrorCallBack(string desc)
    {
        // The delegate runs before _state is reset, so a Login called from inside it is still
        // refused as processed.
        _temp.callback(CALLBACK_CODE.fail, desc, null);
        _state = BXSDKState.normal;
    }

    void UserSuccessCallback(string desc, BXUserInfo info)
    {
        _temp.callback(CALLBACK_CODE.success, desc, info);
        _state = BXSDKState.normal;
    }

    void UserProcessedCallback(OnBXSDKLoginDelegate callback, string desc)
    {
        // Answers the new caller's own delegate and leaves the pending login and _temp untouched.
        callback(CALLBACK_CODE.processed, desc, null);
    }

    /// <summary>
    /// 登录 gameId channelId都由SDK 获取 
    /// </summary>
    /// <param name="callback">登录回调</param>
    /// <param name="version">游戏版本</param>
    public void Login(OnBXSDKLoginDelegate callback, string version = "1.0.0")
    {
        //  防止 反复点击登录 
        if (_state != BXSDKState.normal)
        {
            UserProcessedCallback(callback, "登录中，请等待!");
            return;
        }

        // Set before the SDK call so that a second Login during the wait is refused.
        _state = BXSDKState.login;

        _temp.version = version;
        _temp.callback = callback;

        // When the channel config disables SDK login, the attempt fails at once and _state goes
        // back to normal.
        if (BXChannelManager.Config.sdkLogin)
        {
            LoginSDK(callback);
            Debug.LogError("SDK 登录");
            return;
        }

        UserErrorCallBack("无注册服务器");
    }

    /// <summary>
    /// Builds an offline user whose uid is the given imei and whose parameter map is empty, so
    /// every GetParamValue returns ""; _state and callbacks are untouched.
    /// </summary>
    public void CreateNotNetUser(string imei)
    {
        _sdkUserInf = new BXUserInfo();
        _sdkUserInf.uid = imei;
        _sdkUserInf.param = new Dictionary<string, string>();
    }

    void LoginSDK(OnBXSDKLoginDelegate callback)
    {
        // The outcome comes back asynchronously through NotifyResult, not through the delegate
        // passed here.
        BXSDKManager.NotifyChannelSdk("loginSdk", "");
    }

    void LoginGM(OnBXSDKLoginDelegate callback, string imei, string version)
    {
        // A cached uid is reused directly; without one, a register call must succeed first.
        _userCacheInf = GetCacheInf();
        // 没有注册过
        if (_userCacheInf == null)
        {
            // 游戏 注册 获取 UID 成功 立即创建 SdkUserInf
            Register(callback, imei, version, () => { createGMSdkUser("注册成功!"); });
            return;
        }

        // 创建SdkUserInf
        createGMSdkUser("登录成功");
    }

    void createGMSdkUser(string desc)
    {
        // 创建用户信息
        _sdkUserInf = new BXUserInfo();
        // Needs _userCacheInf to be set, either from the cache or by Register just before it calls
        // registerSuccess.
        _sdkUserInf.uid = _userCacheInf.uid;
        _sdkUserInf.param = new Dictionary<string, string>();
        // A null cached userName becomes "" so the nickName entry always exists.
        _sdkUserInf.param.Add("nickName", _userCacheInf.userName != null ? _userCacheInf.userName : "");
        UserSuccessCallback(desc, _sdkUserInf);
    }

    void Register(OnBXSDKLoginDelegate callback, string imei, string version, Action registerSuccess)
    {
        ChannelConfig config = BXChannelManager.Config;
        // The serialized request goes into the query string as the data parameter.
        var rq = JsonMapper.ToJson(new BXSDKUserRegisterRq()
        {
            game = config.gameId,
            channel = config.channel,
            imei = imei,
            version = version
        });

        OnRequestFinishedDelegate onRequestFinishedMethod =
            delegate(HTTPRequest request, HTTPResponse response)
            {
                BXSDKUserRegisterRp rp;
                // Each failure branch below ends the login through UserErrorCallBack and returns,
                // so registerSuccess runs only after every check passes.
                if (request == null || response == null)
                {
                    string errorDes = "注册失败，无法连接服务器!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes);
                    return;
                }

                // A thrown request exception and an empty body are both treated as no response.
                if (request.Exception != null || response.DataAsText.Equals(""))
                {
                    string errorDes = "注册失败，服务器无响应!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes);
                    return;
                }

                try
                {
                    rp = JsonMapper.ToObject<BXSDKUserRegisterRp>(response.DataAsText);
                }
                catch
                {
                    string errorDes = "注册失败，服务器错误!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes + ":" + response.DataAsText);
                    return;
                }

                // Success requires the literal string "true"; any other value reports the server's
                // reason together with the raw body.
                if (!rp.result.Equals("true"))
                {
                    string errorDes = "注册失败!" + rp.reason + " data:" + response.DataAsText;
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes);
                    return;
                }

                _isNewUser = rp.newUser;
                _userCacheInf = new BXSDKUserCacheInfo();
                _userCacheInf.uid = rp.uid;
                _userCacheInf.sdkUid = imei;
                _userCacheInf.userName = rp.userInfo != null ? rp.userInfo.userName : "";
                // Saved before registerSuccess so that createGMSdkUser reads the new uid, and
                // later logins find it in the cache.
                SaveCacheInf();


                registerSuccess();
            };
        BXHttpUtils.getInstance()
            .UrlGet(
                "http://statistics.example:8080/gm/statistics_suser/api_register?data=" +
                rq, onRequestFinishedMethod);
    }

    private class OLUCLoginResult
    {
        /// <summary>
        /// Defaults to "", so a response without accountId falls through to the error at the end of
        /// the handler.
        /// </summary>
        public string accountId = "";
    }

    // 解析login
    public void GetUserUCLogin(string sid)
    {
        OnRequestFinishedDelegate onRequestFinishedMethod =
            delegate(HTTPRequest request, HTTPResponse response)
            {
                OLUCLoginResult results;
                if (request == null || response == null)
                {
                    string errorDes = "失败，无法连接服务器!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes);
                    return;
                }

                if (request.Exception != null || response.DataAsText.Equals(""))
                {
                    string errorDes = "失败，服务器无响应!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes);
                    return;
                }

                try
                {
                    results = JsonMapper.ToObject<OLUCLoginResult>(response.DataAsText);
                }
                catch (Exception e)
                {
                    string errorDes = "解析数据错误!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes + ":" + response.DataAsText + ":" + e);
                    return;
                }

                if (results == null)
                {
                    string errorDes = "无获取数据!";
                    UserErrorCallBack(errorDes);
                    BXSDKLogUtil.DebugForceLog(errorDes + ":" + response.DataAsText);
                    return;
                }


                if (!results.accountId.Equals(""))
                {
                    // Only the uid of the existing user object is replaced; its param map is kept.
                    _sdkUserInf.uid = results.accountId;
                    Debug.Log("quatator uc account:" + results.accountId);
                    UserSuccessCallback("成功登录!", _sdkUserInf);
                    return;
                }

                UserErrorCallBack("没有找到accountId!:" + response.DataAsText);
            };

        string url = "http://uc-login.example/uc/validsid";
        Hashtable param = new Hashtable();
        // The session id travels as the sid request parameter.
        param.Add("sid", sid);

        BXHttpUtils.getInstance()
            .UrlGet(url, param, onRequestFinishedMethod);
    }

    public void ClearCacheInf()
    {
        // Stores "" rather than deleting the key; GetCacheInf treats that as no cache.
        PlayerPrefs.SetString(BX_USER_CACHE_KEY, "");
    }

    BXSDKUserCacheInfo GetCacheInf()
    {
        // Returns null both for an empty entry and for JSON that fails to parse, so callers handle
        // one absent case.
        string cacheStr = PlayerPrefs.GetString(BX_USER_CACHE_KEY, "");
        if (cacheStr.Equals(""))
        {
            return null;
        }

        try
        {
            return JsonMapper.ToObject<BXSDKUserCacheInfo>(cacheStr);
        }
        catch (Exception e)
        {
            BXSDKLogUtil.DebugForceLog("GetCacheInf:" + e);
        }

        return null;
    }

    void SaveCacheInf()
    {
        // Nothing is written when there is no cache object, and the earlier stored value stays.
        if (_userCacheInf == null)
        {
            BXSDKLogUtil.DebugForceLog("SaveCacheInf _userCacheInf = null!");
            return;
        }

        try
        {
            var json = JsonMapper.ToJson(_userCacheInf);
            PlayerPrefs.SetString(BX_USER_CACHE_KEY, json);
        }
        catch (Exception e)
        {
            BXSDKLogUtil.DebugForceLog("SaveCacheInf:" + e);
        }
    }


    /// <summary>
    /// Register reply; result and reason checked at the success test come from the base type.
    /// </summary>
    private class BXSDKUserRegisterRp : BXSDKResponseBase
    {
        public string uid;
        public bool newUser;
        public BXSDKUserCacheInfo userInfo;
    }

    private class BXSDKUserRegisterRq
    {
        public string game;
        public string channel;
        public string version;
        public string imei;
    }

    private class BXSDKUserCacheInfo
    {
        public string uid;
        public string sdkUid;
        public string userName;
    }

    /// <summary>
    /// Per-login state kept between Login and the final callback.
    /// </summary>
    public class BXSDKUserLoginTemp
    {
        public string version;
        public OnBXSDKLoginDelegate callback;
    }
}
