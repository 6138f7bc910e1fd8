/*
 * Keeps a server timestamp fetched once at Awake and turns it into local DateTime values, falling
 * back to the device clock until it arrives. The static SyncTime and GetService helpers send a
 * signed, Base64-encoded empty JSON request by HTTP GET. They parse the plain-text response as a
 * long and pass a status of 1 or 0 to the callback.
 */
using BestHTTP;
using LitJson;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 服务器时间
/// </summary>
public class TeldanexServiceTime : MonoBehaviour {
    /// <summary>
    /// Server timestamp in milliseconds since the Unix epoch, as GetTime reads it. A value of 0
    /// means no time is known; a failed sync also stores 0, because the failure callback passes 0,
    /// which keeps the device-clock fallback.
    /// </summary>
    private long time;

    void Awake()
    {
        // Sends one request per component. The stored value does not advance afterward, so
        // GetServiceTime keeps returning the same instant.
        SyncTime();
    }

    private void SyncTime() {
        SyncTime((int type, long t) =>
            {
                time = t;
            });
    }

    public static void SyncTime(Action<int, long> action) {
        Hashtable requestData = new Hashtable();
        GetService("https://sdk.game-server.example/user/servertime", "", "YOUR_SIGN_KEY", requestData, (int type, string desc, long t) =>
        {
            action(type, t);
        }
        );
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetServiceTime()
    {
        if (time != 0)
            return GetTime(time);
        else
            return DateTime.Now;

    }

    private static DateTime GetTime(long timeStamp)
    {
        // The epoch's midnight is converted to local time, so adding the offset gives a local
        // time. Each millisecond is 10,000 ticks, so for example 86,400,000 ms becomes exactly one
        // day after the epoch.
        DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = timeStamp * 10000;
        TimeSpan toNow = new TimeSpan(lTime);
        return dt.Add(toNow);
    }

    /// <summary>
    /// 昨天的时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetYesterdayTime() {
        if (time != 0)
            return GetTime(time).AddDays(-1);
        else
            return DateTime.Now.AddDays(-1);
    }

    /// <summary>
    /// Joins the path and the service name by plain concatenation; SyncTime passes an empty name.
    /// </summary>
    public static void GetService(string servicePath, string serviceName, string md5Key,  Hashtable requestData, Action<int, String, long> callBack)
    {
        GetService(servicePath + serviceName, md5Key, requestData, callBack);
    }

    private static void GetService(string servicePath, string md5Key, Hashtable requestData, Action<int, string, long> callBack)
    {


        OnRequestFinishedDelegate onRequestFinished = (HTTPRequest request, HTTPResponse response) => {
            if (request == null || response == null)
            {
                string desc = "失败，无法连接服务器!";
                BXSDKLogUtil.DebugForceLog(desc);
                callBack(0, desc, 0);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                string desc = "失败，服务器无响应!";
                BXSDKLogUtil.DebugForceLog(desc);
				callBack(0, desc, 0);
				return;
            }

            long longdate = 0;

            try
            {
                // The response must be a bare integer. Anything else is reported as a decode
                // failure with time 0.
                longdate = long.Parse(response.DataAsText);
                
            }
            catch (Exception)
            {
                string desc = "失败，解码错误!";
                BXSDKLogUtil.DebugForceLog(desc + ":" + response.DataAsText);
                callBack(0,desc, 0);
                return;
            }
            Debug.Log("decode:" + longdate);

            // desc is null on success.
            callBack(1, null, longdate);

            
        };

        string requestJson = JsonMapper.ToJson(requestData);
        BXSDKLogUtil.DebugLog("request:" + requestJson);
        string jsonBase64 = BXBase64Util.Base64Encode(requestJson);
        string sign = BXMD5Util.GetMD5(jsonBase64 + md5Key);

        Hashtable data = new Hashtable();
        data.Add("content", jsonBase64);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(servicePath, data, onRequestFinished);
    }
    
}
