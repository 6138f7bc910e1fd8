/*
 * Fetches the newest version information for the configured game and channel. GetNewVersion stores
 * the caller's delegate, sends game and channel as a JSON query parameter, and ends through
 * FailCallback or SuccessCallback with a parsed BXVersionInf or a message. Only one delegate is
 * kept, so a second call before the first reply arrives sends both replies to the newer delegate.
 */
using System;
using System.Collections;
using BestHTTP;
using ChannelEnum;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

/// <summary>
/// 版本信息
/// </summary>
public class BXVersionInf
{
    /// <summary>
    /// Success is only the exact string "true"; anything else is reported as an error code.
    /// </summary>
    public string result;

    /// <summary>
    /// 下载URL
    /// 如果为apk文件   则点击直接触发下载
    /// 如果为页面URL 则跳转显示
    /// </summary>
    public string url;

    /// <summary>
    /// 最新版本号
    /// 格式 1.0.0
    /// 每个游戏格式可能略有不同 需要自行解析
    /// </summary>
    public string version;
}

public class BXSDKVersionManager : MonoBehaviour
{
    private static BXSDKVersionManager _instance;

    public static BXSDKVersionManager Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Overwritten by every GetNewVersion call and read when a reply arrives.
    /// </summary>
    private OnBXVersionDelegate _callBack;

    void Awake()
    {
        _instance = this;
    }

    void FailCallback(string desc)
    {
        _callBack(CALLBACK_CODE.fail, desc, null);
    }

    void SuccessCallback(string desc, BXVersionInf inf)
    {
        _callBack(CALLBACK_CODE.success, desc, inf);
    }
    
    /// 获取版本号 
    /// <param name="callback"></param>
    public void GetNewVersion(OnBXVersionDelegate callback)
    {
        // Stored before the config check so that even a missing config is reported to this caller.
        _callBack = callback;

        // 读取 该游戏在该渠道的SDK配置 
        ChannelConfig sdkConfig = BXChannelManager.Config;
        if (sdkConfig == null)
        {
            FailCallback("渠道配置文件错误!");
            BXSDKLogUtil.DebugForceLog("GetAccess: 渠道配置文件错误!");
            return;
        }

        OnRequestFinishedDelegate onRequestFinishedMethod =
            delegate(HTTPRequest request, HTTPResponse response)
            {
                if (request == null || response == null)
                {
                    FailCallback("获取失败 无法连接服务器");
                    BXSDKLogUtil.DebugForceLog("GetNewVersion:获取失败 无法连接服务器 ");
                    return;
                }

                // A request exception and an empty body both map to a server error.
                if (request.Exception != null || response.DataAsText.Equals(""))
                {
                    FailCallback("版本服务器错误");
                    BXSDKLogUtil.DebugForceLog("GetNewVersion:版本服务器错误! ");
                    return;
                }

                BXVersionInf inf;
                try
                {
                    inf = JsonMapper.ToObject<BXVersionInf>(response.DataAsText);
                }
                catch (Exception e)
                {
                    FailCallback("版本获取错误");
                    BXSDKLogUtil.DebugForceLog("GetNewVersion dataAsText error : " + response.DataAsText);
                    BXSDKLogUtil.DebugForceLog("GetNewVersion dataAsText e:" + e);
                    return;
                }

                // Null, empty or any value other than "true" fails, and the message carries that
                // value.
                if (string.IsNullOrEmpty(inf.result) || !inf.result.Equals("true"))
                {
                    FailCallback("获取失败! 错误码: " + inf.result);
                    BXSDKLogUtil.DebugForceLog(
                        "获取失败! 错误码: " + inf.result + " data:" + response.DataAsText);
                    return;
                }

                BXSDKLogUtil.DebugLog("GetNewVersion DataAsText: " + response.DataAsText);


                SuccessCallback("获取成功", inf);
            };
        var param = new Hashtable
        {
            {"game", sdkConfig.gameId},
            {"channel", sdkConfig.channel},
        };
        // The two entries serialize to one JSON object, which is appended raw to the query string
        // as the data parameter.
        var json = JsonMapper.ToJson(param);
        BXHttpUtils.getInstance()
            .UrlGet(
                "http://statistics.example:8080/gm/statistics_version/api_version?data=" +
                json,
                onRequestFinishedMethod);
    }
}
