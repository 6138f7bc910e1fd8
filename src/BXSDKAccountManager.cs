/*
 * Registers and logs in player accounts against an HTTP account service, sending the request
 * fields as URL-escaped JSON in a GET query. Register and Login refuse to start while another
 * request is running; otherwise they store the caller's delegate and leave _state non-normal.
 * _state returns to normal when the response handler calls UserErrorCallBack or createGMSdkUser,
 * and both of these invoke the delegate. A successful response caches the uid, username and
 * password in PlayerPrefs as JSON and stores the returned imei in BXGameConfigManager. Awake loads
 * that cache back, and UserCacheInf exposes it.
 */
using UnityEngine;
using System.Collections.Generic;
using BestHTTP;
using LitJson;
using System;

public class BXSDKAccountManager : MonoBehaviour
{
    static BXSDKAccountManager _instance;
    /// <summary>
    /// Shared by Register and Login, so only one of the two can be running at a time.
    /// </summary>
    private BXSDKState _state = BXSDKState.normal;
    public static BXSDKAccountManager Instance { get { return _instance; } }

    private const string BX_ACCOUNT_CACHE_KEY = "quatatorAccountCacheKey";
    private BXSDKAccountCacheInfo _userCacheInf;
    /// <summary>
    /// Delegate of the running request. A call refused as busy never replaces it.
    /// </summary>
    private OnBXSDKAccountDelegate _delegate;

    void Awake()
    {
        _instance = this;
        _userCacheInf = GetCacheInf();
    }

    public BXSDKAccountCacheInfo UserCacheInf { get { return _userCacheInf; } }

    /// <summary>
    /// Answers a refused call through that call's own callback, leaving the running request's
    /// delegate and state untouched.
    /// </summary>
    private void UserProcessedCallback(OnBXSDKAccountDelegate callback, String desc)
    {
        callback(CALLBACK_CODE.processed, desc, null);
    }
    private class BXSDKAccountRegisterRq
    {
        public string game;
        public string channel;
        public string version;

        public string username;
        public string password;
        public string repassword;
    };
    /// <summary>
    /// Server reply. result and reason come from BXSDKResponseBase, and the handlers treat only a
    /// result of exactly "true" as success.
    /// </summary>
    private class BXSDKAccountRegisterRp : BXSDKResponseBase
    {
        public string uid;
        public string imei;

    };

    private class BXSDKAccountLoginRq
    {
        public string game;
        public string channel;

        public string username;
        public string password;
    };
    private class BXSDKAccountLoginRp : BXSDKResponseBase
    {
        public string uid;
        public string imei;

    };

    private void UserErrorCallBack(String desc)
    {
        _delegate(CALLBACK_CODE.fail, desc, null);
        _state = BXSDKState.normal;
    }

    private void UserSuccessCallback(String desc, BXUserInfo userInf)
    {
        _delegate(CALLBACK_CODE.success, desc,userInf);
        _state = BXSDKState.normal;
    }

    /// <summary>
    /// Replaces any previous cache with the new account and saves it before the delegate runs. It
    /// then reports success with a user that carries only the uid and an empty param map.
    /// </summary>
    private void createGMSdkUser(string uid, string imei, string userName, string password, String desc)
    {
        _userCacheInf = new BXSDKAccountCacheInfo();
        _userCacheInf.uid = uid;
        _userCacheInf.userName = userName;
        _userCacheInf.password = password;
        SaveCacheInf();
        BXUserInfo newUser = new BXUserInfo();
        newUser.uid = uid;
        newUser.param = new Dictionary<string, string>();
        BXGameConfigManager.Imei = imei;
        UserSuccessCallback(desc, newUser);
    }

    /// <summary>
    /// version defaults to 1.0.0 and is sent only with registration. password and repassword are
    /// both forwarded exactly as given.
    /// </summary>
    public void Register(OnBXSDKAccountDelegate callback, string userName, string password, string repassword, string version = "1.0.0")
    {
        if (_state != BXSDKState.normal)
        {
            UserProcessedCallback(callback, "注册中，请等待!");
            return;
        }

        _state = BXSDKState.Register;
        _delegate = callback;
        RegisterGM(userName, password, repassword, version);
    }

    public void Login(OnBXSDKAccountDelegate callback, string userName, string password)
    {
        if (_state != BXSDKState.normal)
        {
            UserProcessedCallback(callback, "登录中，请等待!");
            return;
        }

        _state = BXSDKState.login;
        _delegate = callback;
        LoginGM(userName, password);
    }

    private void RegisterGM(string userName, string password, string repassword, string version)
    {
        ChannelConfig channel = BXChannelManager.Config;
        BXSDKAccountManager.BXSDKAccountRegisterRq rq = new BXSDKAccountManager.BXSDKAccountRegisterRq();
        rq.game = channel.gameId;
        rq.channel = channel.channel;
        rq.version = version;
        rq.username = userName;
        rq.password = password;
        rq.repassword = repassword;
        string rqJsonData = JsonMapper.ToJson(rq);
        string url = "http://accounts.example:8080/gm/statistics_account/api_register?data=" + Uri.EscapeDataString(rqJsonData);

        // Failures are checked in this order: no request or response; then a transport exception
        // or empty body; then JSON that cannot be mapped; then a result other than "true". Each
        // failure path calls UserErrorCallBack and returns, which frees _state for the next call.
        OnRequestFinishedDelegate callbackFunction = (HTTPRequest request, HTTPResponse response) =>
        {
            if (request == null || response == null)
            {

                string tips = "注册失败，无法连接服务器!";
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                string tips = "注册失败，服务器无响应!";
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips);
                return;
            }

            BXSDKAccountManager.BXSDKAccountRegisterRp rp;
            try
            {
                rp = JsonMapper.ToObject<BXSDKAccountManager.BXSDKAccountRegisterRp>(response.DataAsText);
            }
            catch
            {
                string tips = "注册失败，服务器错误!";
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips + ":" + response.DataAsText);
                return;
            }
            if (!rp.result.Equals("true"))
            {
                string tips = "注册失败!" + rp.reason + " data:" + response.DataAsText;
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips);
                return;
            }
            String uid = rp.uid;
            string imei = rp.imei;
            createGMSdkUser(uid, imei, userName, password, "注册成功");
        };

        // Returns at once. The handler above runs when BXHttpUtils completes the request, and
        // until then _state stays Register.
        BXHttpUtils.getInstance().UrlGet(url, callbackFunction);

    }

    /// <summary>
    /// Mirrors RegisterGM using the login endpoint, without the version or repassword fields.
    /// </summary>
    private void LoginGM(string userName, string password)
    {
        ChannelConfig channel = BXChannelManager.Config;
        BXSDKAccountManager.BXSDKAccountLoginRq rq = new BXSDKAccountManager.BXSDKAccountLoginRq();
        rq.game = channel.gameId;
        rq.channel = channel.channel;
        rq.username = userName;
        rq.password = password;

        string rqJsonData = JsonMapper.ToJson(rq);
        string url = "http://accounts.example:8080/gm/statistics_account/api_login?data=" + Uri.EscapeDataString(rqJsonData);
        OnRequestFinishedDelegate callbackFunction = (HTTPRequest request, HTTPResponse response) =>
        {
            if (request == null || response == null)
            {
                string tips = "登录失败，无法连接服务器!";
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                string tips = "登录失败，服务器无响应!";
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips);
                return;
            }

            BXSDKAccountManager.BXSDKAccountLoginRp rp;
            try
            {
                rp = JsonMapper.ToObject<BXSDKAccountManager.BXSDKAccountLoginRp>(response.DataAsText);
            }
            catch
            {
                string tips = "登录失败，服务器错误!";
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips + ":" + response.DataAsText);
                return;
            }
            if (!rp.result.Equals("true"))
            {
                String tips = "登录失败!" + rp.reason + " data:" + response.DataAsText;
                UserErrorCallBack(tips);
                BXSDKLogUtil.DebugForceLog(tips);
                return;
            }
            String uid = rp.uid;
            string imei = rp.imei;
            createGMSdkUser(uid, imei, userName, password, "登录成功");
        };

        BXHttpUtils.getInstance().UrlGet(url, callbackFunction);
    }

    /// <summary>
    /// Stores an empty string rather than deleting the key. GetCacheInf reads an empty value as no
    /// cache.
    /// </summary>
    public void ClearCacheInf()
    {
        PlayerPrefs.SetString(BX_ACCOUNT_CACHE_KEY, "");
        _userCacheInf = null;
    }

    /// <summary>
    /// Returns null both when nothing is stored and when the stored JSON cannot be mapped; only the
    /// second case is logged.
    /// </summary>
    private BXSDKAccountCacheInfo GetCacheInf()
    {
        string info = PlayerPrefs.GetString(BX_ACCOUNT_CACHE_KEY, "");
        if (info.Equals(""))
            return null;
        try
        {
            return JsonMapper.ToObject<BXSDKAccountCacheInfo>(info);
        }
        catch (System.Exception e)
        {
            BXSDKLogUtil.DebugForceLog("GetCacheInf:" + e.ToString());
        }
        return null;
    }

    /// <summary>
    /// Serialization errors are logged and swallowed, so a failed save does not stop
    /// createGMSdkUser from reporting success.
    /// </summary>
    private void SaveCacheInf()
    {
        if (_userCacheInf == null)
        {
            BXSDKLogUtil.DebugForceLog("SaveCacheInf _userCacheInf = null!");
            return;
        }
        try
        {
            string info = JsonMapper.ToJson(_userCacheInf);
            PlayerPrefs.SetString(BX_ACCOUNT_CACHE_KEY, info);
        }
        catch (System.Exception e)
        {
            BXSDKLogUtil.DebugForceLog("SaveCacheInf:" + e.ToString());
        }
    }
}
