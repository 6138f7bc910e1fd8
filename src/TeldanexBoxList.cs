/*
 * Talks to a remote ad server over HTTP GET, both to fetch a list of cross-promotion game icons
 * and to report store jumps. Each request serializes a small object to JSON and Base64-encodes it.
 * It is signed with an MD5 of the encoded text plus a fixed key, and the content and sign go out
 * as query parameters. Connect stores the caller's callback. OnRequestFinished decodes the Base64
 * response, copies it into a cached response and reports 1 or 0. GetMoreGameListData then reads
 * from that cache.
 */
using BestHTTP;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeldanexBoxList : MonoBehaviour
{
    public const string teldanexUrl = "https://ads.game-server.example/advert_wechat/advertios?";
    public const string teldanexKey = "YOUR_SIGN_KEY";
    private const string sendUrl = "https://ads.game-server.example/advert_wechat/statistical?";
    void Start()
    {

    }

    /// <summary>
    /// 发送跳转到应用宝消息
    /// </summary>
    /// <param name="jumpUrl"></param>
    public void SendJumpAppstoreMessage(string jumpUrl) {
        // Reports the jump with the game id and an MD5 of the jump URL. The response is only
        // logged, and failures are ignored.
        AppstoreRequest appstoreRequest = new AppstoreRequest();
        appstoreRequest.appId = BXChannelManager.Config.gameId;
        appstoreRequest.appkey = BXMD5Util.GetMD5(jumpUrl);
        Hashtable hashtable = appstoreRequest.GetContent(teldanexKey);

        BXHttpUtils.getInstance().UrlGet(sendUrl, hashtable, (request, response) => {
            if (request == null || response == null || request.Exception != null || string.IsNullOrEmpty(response.DataAsText))
            {
            }
            else {
                Debug.Log(BXBase64Util.Base64Decode(response.DataAsText));
            }
        });
        
    }



    /// <summary>
    /// 连接服务器
    /// </summary>
    public void Connect(Action<int> callback) {
        Debug.Log("==================connect====================");
        TeldanexBoxListReq req = new TeldanexBoxListReq();
        req.appId = BXChannelManager.Config.gameId;
        // Only one callback is kept, so if Connect is called again before the first request
        // finishes, both responses reach the newer callback.
        this.callback = callback;
        Hashtable hashtable = req.GetContent(teldanexKey);
        BXHttpUtils.getInstance().UrlGet(teldanexUrl, hashtable, OnRequestFinished);
    }

    /// <summary>
    /// Holds the last successful response. A failed request returns before writing here, so earlier
    /// data stays in place.
    /// </summary>
    private TeldanexBoxListResp resp = new TeldanexBoxListResp();

    public void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        // Each failure path reports 0 and returns before touching resp. callback is invoked
        // without a null check, so Connect must have run first.
        if (request == null || response == null )
        {
            callback(0);
            return;
        }
        if (request.Exception != null || string.IsNullOrEmpty(response.DataAsText))
        {
            callback(0);
            return;
        }
        TeldanexBoxListResp jsonObj;
        try
        {
            // The body is Base64 text that wraps JSON. Any decode or parse error is caught and
            // reported as 0.
            jsonObj = JsonMapper.ToObject<TeldanexBoxListResp>(BXBase64Util.Base64Decode(response.DataAsText));
        }
        catch
        {
            callback(0);
            return;
        }
        resp.code = jsonObj.code;
        resp.adverts = jsonObj.adverts;
        callback(1);
    }
    
    /// <summary>
    /// Builds a new list, so the caller may change it without affecting the cache. It is empty when
    /// no successful response has arrived or when the response had no icon array.
    /// </summary>
    public List<TeldanexBoxListData> GetMoreGameListData() {
        List<TeldanexBoxListData> datalist = new List<TeldanexBoxListData>();
        if (resp.adverts == null || resp.adverts.icon == null)
        {
            return datalist;
        }
        for (int i = 0; i < resp.adverts.icon.Length; i++)
        {
            TeldanexBoxListData gamerow = resp.adverts.icon[i];
            datalist.Add(gamerow);
        }
        return datalist;

    }
    private System.Action<int> callback;
    class TeldanexBoxListReq
    {
        public string appId;
        /// <summary>
        /// The signature covers the Base64 text rather than the raw JSON: for content C and key K,
        /// sign = MD5(C + K).
        /// </summary>
        public Hashtable GetContent(string key)
        {
            string json = JsonMapper.ToJson(this);
            string content = BXBase64Util.Base64Encode(json);
            string sign = BXMD5Util.GetMD5(content + key);
            Hashtable boxData = new Hashtable() {
            { "content", content },
            { "sign",sign }
        };
            return boxData;
        }
    }

    public class AppstoreRequest
    {
        public string appId;
        public string appkey;
        /// <summary>
        /// Uses the same encoding and signing as TeldanexBoxListReq.GetContent, applied to the
        /// appId and appkey fields.
        /// </summary>
        public Hashtable GetContent(string key)
        {
            string json = JsonMapper.ToJson(this);
            string content = BXBase64Util.Base64Encode(json);
            string sign = BXMD5Util.GetMD5(content + key);
            Hashtable boxData = new Hashtable() {
            { "content", content },
            { "sign",sign }
        };
            return boxData;
        }
    }

    class TeldanexBoxListResp
    {
        public int code;
        public OpenContext adverts;

    }

    public class OpenContext
    {
        public TeldanexBoxListData[] icon;
    }

    /// <summary>
    /// Field names must match the JSON keys of each icon entry, because LitJson maps them by name.
    /// </summary>
    public class TeldanexBoxListData
    {
        public int id;
        public int appId;
        public string gamename;
        public string iconUrl;
        public string jumpUrl;
        public int isOpen;
        public UpdateTime updateTime;
    }

    /// <summary>
    /// Mirrors the date object nested in each item; LitJson fills these fields by name.
    /// </summary>
    public class UpdateTime
    {
        public long date;
        public long day;
        public long hours;
        public long month;
        public long nanos;
        public long seconds;
        public long time;
        public long timezoneOffset;
        public long year;
    }


}
