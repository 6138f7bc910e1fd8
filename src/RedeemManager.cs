/*
 * Redeems an activation key against a fixed server and keeps the decoded reply so later reads can
 * report its state, description and rewards. Redeem sends key, appId and a user id as Base64
 * "content" with a "sign". It then parses the plain JSON reply, Base64-decodes its content into
 * parameterDic, and maps the state to a handler call with 1 or 0 and a message. GetState, GetDesc
 * and GetRewards only read parameterDic, so they reflect the most recent reply that decoded and
 * should be called after Redeem's handler fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using LitJson;
using UnityEngine;

/// <summary>
/// xctg激活码对接服务
/// </summary>
public class RedeemManager : SingletonManagerBase<RedeemManager>
{
    public const string URL = "http://cdk.example:8081/single_cdk/redeem?";

    /// <summary>
    /// This is the outer reply shape: result "0" means failure with content as the reason, and any
    /// other value means content holds Base64 JSON.
    /// </summary>
    class AndroidParameterResponse
    {
        public string result;
        public string content;
    }

    Dictionary<string, object> parameterDic = new Dictionary<string, object>();
    public int GetState()
    {
        object state = "";
        // TryGetValue sets state to null when the key is missing. A missing entry, an empty entry
        // or non-integer text all give -1, while "-2" gives -2.
        parameterDic.TryGetValue("state", out state);
        if (state == null || state.Equals(""))
        {
            return -1;
        }
        try{
            return int.Parse(state.ToString());
        }catch
        {
            return -1;
        }
    }
    public string GetDesc()
    {
        object desc = "";
        parameterDic.TryGetValue("giftDesc", out desc);
        if (desc == null || desc.Equals(""))
        { 
            return "";
        }
        return desc.ToString();
    }

    public List<Reward> GetRewards()
    {
        object reward = "";
        parameterDic.TryGetValue("reward", out reward);
        if (reward == null || reward.Equals(""))
        {
            return null;
        }
        // Pairs are written as type;count, so "1;100;2;50" gives rewards (1,100) and (2,50). In an
        // odd-length list such as "1;100;2", the trailing element is dropped.
        string[] strArr = reward.ToString().Split(';');
        if(strArr.Length == 0)
        {
            return null;
        }
        List<Reward> list = new List<Reward>();
        for(int i = 0; i < strArr.Length; i ++)
        {
            if (i > 0 && i % 2 != 0)
            {
                // Each paired element must be an integer, or int.Parse throws out of GetRewards.
                list.Add(new Reward(int.Parse(strArr[i - 1]), int.Parse(strArr[i])));
            }
        }
        return list;
    }

    public class Reward
    {
        public int type;
        public int count;
        public Reward(int type, int count)
        {
            this.type = type;
            this.count = count;
        }
    }

    public void Redeem(string key, Action<int, string> handler, long uid = -1)
    {
        string appId = BXChannelManager.Config.gameId;
        Hashtable data = new Hashtable();
        data.Add("key", key);
        data.Add("appId", appId);
        // With the default -1, the id comes from GetUID as a string. A passed uid is added as a
        // number, so the JSON field type differs between the two cases.
        if (uid == -1)
        {
            data.Add("uid", GetUID());
        }else
        {
            data.Add("uid", uid);
        }
        string content = BXBase64Util.Base64Encode(JsonMapper.ToJson(data));

        //sign参数需要加密
        string sign = BXMD5Util.GetMD5(content + "YOUR_MD5_SIGN_KEY", false);

        // The same Hashtable is cleared and reused, so only content and sign are sent.
        data.Clear();
        data.Add("content", content);
        data.Add("sign", sign);
        BXHttpUtils.getInstance().UrlGet(URL, data, delegate (HTTPRequest request, HTTPResponse response) {
            if (request == null || response == null)
            {
                var message = "失败，无法连接服务器!";
                handler(0, message);
                return;
            }
            if (request.Exception != null || response.DataAsText.Equals(""))
            {
                var message = "失败，服务器无响应!";
                handler(0, message);
                return;
            }

            string reData = "";

            AndroidParameterResponse responseData;
            try
            {
                // Unlike MelbeTroService, the outer reply here is plain JSON; only its content
                // field is Base64.
                responseData = JsonMapper.ToObject<AndroidParameterResponse>(response.DataAsText);
            }
            catch
            {
                var message = "失败，服务器错误!";
                handler(0, message);
                return;
            }
            if (responseData.result.Equals("0"))
            {
                var message = "失败!" + responseData.content + " data:"+response.DataAsText;
                handler(0, message);
                return;
            }
            else
            {
                reData = BXBase64Util.Base64Decode(responseData.content);
            }
            Debug.Log("reData:" + reData);

            try
            {
                // Replaces the stored dictionary only if parsing succeeds. A parse failure leaves
                // the previous reply readable through the getters.
                parameterDic = JsonMapper.ToObject<Dictionary<string, object>>(reData);
            }
            catch (Exception ex)
            {
                var message = "解析数据错误!";
                handler(0, message);
                return;
            }
            if (parameterDic == null)
            {
                var message = "无获取数据!";
                handler(0, message);
                return;
            }
            // Only states 1 and -1 to -5 reach the handler. GetState returns -1 for a missing or
            // unreadable state, so such replies are reported as an unknown key.
            int state = GetState();
            if (state == 1)
            {
                handler(1, "Finished");
            }
            else if (state == -1)
            {
                var message = "没有此激活码!";
                handler(0, message);
            }
            else if (state == -2)
            {
                var message = "激活码已使用!";
                handler(0, message);
            }
            else if (state == -3)
            {
                var message = "激活码已用完!";
                handler(0, message);
            }
            else if (state == -4)
            {
                var message = "该用户已使用过该批次激活码!";
                handler(0, message);
            }
            else if (state == -5)
            {
                var message = "激活码过期!";
                handler(0, message);
            }
        });
    }

    /// <summary>
    /// 获取UID
    /// </summary>
    /// <returns></returns>
    public static string GetUID()
    {
        // A missing entry is filled with the BXDateUtil.CurrentUnixMs value and saved under "uid",
        // so every later call returns that same id.
        string uid = PlayerPrefs.GetString("uid", "");
        if (uid.Equals(""))
        {
            uid = BXDateUtil.CurrentUnixMs().ToString();
            PlayerPrefs.SetString("uid", uid);
        }
        return uid;
    }
}
