/*
 * Fetches a set of server-side key/value parameters for this game, channel and version, and keeps
 * them in a dictionary for typed lookups. GetOlParameter builds a JSON request, Base64-encodes it,
 * signs it with an MD5 over the encoded text plus a fixed key, and sends it by HTTP GET. The
 * response is JSON whose result must be "1" and whose content is Base64 text holding a JSON array.
 * The first element of that array replaces the parameter dictionary. Every failure reports 0 with
 * a description, and success sets isOlSucceed and reports 1.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using BestHTTP;
using System;
using System.Diagnostics.CodeAnalysis;

public class TeldanexOLParameter : MonoBehaviour
{
    public const string TELDANEX_PARAMETER_URL = "http://www.game-server.example:8081/version_manager/getServerParameter?";

    public const string ANDROID_MD5_KEY = "YOUR_PARAMETER_SIGN_KEY";

    public const string TELDANEX_S_VER = "TELDANEX_S_VER";
    public const string TELDANEX_CHANNEL = "TELDANEX_CHANNEL";
    
    //配置参数（区分平台？ 、版本号、渠道）
    private Dictionary<string, object> _parameters = new Dictionary<string, object>();

    /// <summary>
    /// Callback of the latest GetOlParameter call. ErrorCallBack and FinishCallBack invoke it
    /// without a null check.
    /// </summary>
    private System.Action<int, string> _callBack;

    /// <summary>
    /// Set only on success and never cleared, so a later failed request leaves it true with the
    /// earlier parameters still in place.
    /// </summary>
    public bool isOlSucceed;
    /// <summary>
    /// Values are stored as objects, so each is turned into text and parsed. For example, a stored
    /// 5 or "5" gives 5, while a missing key, an empty value or "abc" gives -1. A stored -1 also
    /// returns -1 and cannot be told apart from a failure.
    /// </summary>
    public int GetIntParameter(string key)
    {
        object value = "";
        _parameters.TryGetValue(key, out value);
        if (value == null || "".Equals(value))
            return -1;
        try
        {
            return int.Parse(value + "");
        }
        catch
        {
            return -1;
        }
    }
    
    /// <summary>
    /// A missing, null or empty value gives string.Empty. Anything else comes back in its string
    /// form, so a stored 3 becomes "3".
    /// </summary>
    public string GetStringParameter(string key) {
        object value = "";
        _parameters.TryGetValue(key, out value);
        if (value == null || "".Equals(value))
            return string.Empty;
        try
        {
            return value + "";
        }
        catch
        {
            return string.Empty;
        }
    }

    private void ErrorCallBack(string desc) {
        _callBack(0, desc);
    }

    private void FinishCallBack( string desc) {
        isOlSucceed = true;
        _callBack(1, desc);
    }

    public void GetOlParameter(System.Action<int,string> callBack) {
        _callBack = callBack;
        OnRequestFinishedDelegate onRequestFinished = (HTTPRequest request, HTTPResponse response) => {
            if (request == null || response == null)
            {
                string desc = "失败，无法连接服务器!";
                ErrorCallBack(desc);
                BXSDKLogUtil.DebugForceLog(desc);
                return;
            }
            // An exception on the request or an empty body is reported as no response from the
            // server.
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                string  desc = "失败，服务器无响应!";
                ErrorCallBack(desc);
                BXSDKLogUtil.DebugForceLog(desc);

                return;
            }
			string reData = "";
            AndroidParameterResponse androidResp;
            try
            {
                androidResp = JsonMapper.ToObject<AndroidParameterResponse>(response.DataAsText);
            }
            catch
            {
                string desc = "失败，服务器错误!";
                ErrorCallBack(desc);
                BXSDKLogUtil.DebugForceLog(desc + ":" + response.DataAsText);
                return;
            }
            // Any result other than "1" is treated as a refusal, and the content field is put into
            // the description.
            if (!androidResp.result.Equals("1"))
            {
                string desc = "失败!" +  androidResp.content + " data:" + response.DataAsText;
                ErrorCallBack(desc);
                BXSDKLogUtil.DebugForceLog(desc);
                return;
            }
            // Only the content field is Base64; the outer envelope is plain JSON.
            reData = BXBase64Util.Base64Decode(androidResp.content);
            Debug.Log("reData:" + reData);
            Dictionary<string, object>[] data;
            try
            {
                data = JsonMapper.ToObject<Dictionary<string, object>[]>(reData);
            }
            catch (Exception e)
            {
                string desc = "解析数据错误!";
                ErrorCallBack(desc);
                BXSDKLogUtil.DebugForceLog(desc + ":" + response.DataAsText + ":" + e);
                return;
            }
            if (data == null || data.Length == 0)
            {
                string desc = "无获取数据!";
                ErrorCallBack(desc);
                BXSDKLogUtil.DebugForceLog(desc + ":" + response.DataAsText);
                return;
            }

            // Only the first array element is used. The whole dictionary is replaced rather than
            // merged, so keys missing from the new data disappear.
            _parameters = data[0];
            FinishCallBack("Finish");
        };

        //发起请求
        string gameId = BXChannelManager.Config.gameId;
        // A non-empty TELDANEX_CHANNEL value from the game config overrides the channel; an empty
        // one falls back to the channel manager's channel.
        string channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, TeldanexOLParameter.TELDANEX_CHANNEL);
        string realChannel = channel.Equals("") ? BXChannelManager.Config.channel : channel ;
        string sVersion = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, TeldanexOLParameter.TELDANEX_S_VER);
        // The city field is always sent as "0".
        string province = "0";
        Hashtable requestData = new Hashtable() {
            {"appId", gameId},
            {"channel",realChannel },
            {"version",sVersion },
            {"city",province }
        };
        string requestDataJson = JsonMapper.ToJson(requestData);
        Debug.Log("request:" + requestDataJson);
        string jsonBase64 = BXBase64Util.Base64Encode(requestDataJson);
        // The sign is the MD5 of the Base64 text followed by the key.
        string sign = BXMD5Util.GetMD5(jsonBase64 + TeldanexOLParameter.ANDROID_MD5_KEY);

        Hashtable data = new Hashtable();
        data.Add("content", jsonBase64);
        data.Add("sign", sign);

        BXHttpUtils.getInstance().UrlGet(TeldanexOLParameter.TELDANEX_PARAMETER_URL, data, onRequestFinished);
    }

    class AndroidParameterRequest
    {
        public string content;
        public string sign;
                
    }

    class AndroidParameterResponse
    {
        public string result;
        public string content;
    }

}
