/*
 * Redeems a gift code for the logged-in user by sending game, channel, uid and code as URL-escaped
 * JSON to an HTTP reward endpoint, then returns the reward list. Only one redemption runs at a
 * time: _state leaves normal before the request is sent, and every outcome passes through
 * GiftCallBack, which invokes the stored delegate and resets _state.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using LitJson;

	public class BXSDKGiftManager : UnityEngine.MonoBehaviour
  {
    static BXSDKGiftManager _instance;

    private BXSDKState _state = BXSDKState.normal;
    private OnBXSDKGiftCodeDelegate _callback;
    public static BXSDKGiftManager Instance { get { return _instance; } }

    void Awake()
    {
      _instance = this;
    }

    private void GiftFailCallback(string desc)
    {
      GiftCallBack(CALLBACK_CODE.fail, desc);
    }

    /// <summary>
    /// A busy refusal goes to the new caller's delegate and leaves the running request's _state and
    /// _callback alone.
    /// </summary>
    private void GiftProcessed(OnBXSDKGiftCodeDelegate callback, string desc)
    {
      callback(CALLBACK_CODE.processed, desc, null);
    }

    private void GiftSuccessCallback(string desc, List<BXSDKCodeGift> awards)
    {
      GiftCallBack(CALLBACK_CODE.success, desc, awards);
    }
    
    /// <summary>
    /// Single completion point for every outcome. Failure paths pass null for awards.
    /// </summary>
    private void GiftCallBack(int type, string desc, List<BXSDKCodeGift> awards = null)
    {
      _callback(type, desc, awards);
      _state = BXSDKState.normal;
    }
    
    /// <summary>
    /// The callback is stored before validation, so a rejected code is reported through it.
    /// </summary>
    public void GetCodeGift(OnBXSDKGiftCodeDelegate callback, string code)
    {
      if (_state != BXSDKState.normal)
      {
        GiftProcessed(callback, "正在查询~");
        return;
      }
      _callback = callback;
      // Codes must be 5 to 100 characters long. For example, "abcd" is rejected and "abcde" is
      // accepted.
      if (code == null || code.Equals("") || code.Length < 5 || code.Length > 100)
      {
        GiftFailCallback("输入的礼包码不正常！");
        return;
      }
      // The busy flag is set before the login check. If that check fails, the failure goes through
      // GiftCallBack, which sets the flag back to normal.
      _state = BXSDKState.check;

      BXUserInfo info = BXSDKUserManager.Instance.SdkUserInf;
      if (info == null)
      {
        GiftFailCallback("未登陆的用户，请检查网络登陆！");
        return;
      }
      OnRequestFinishedDelegate callbackFunction = (HTTPRequest request, HTTPResponse response) =>
      {
        if (request == null || response == null)
        {
          GiftFailCallback("无法连接礼包服务器！");
          UnityEngine.Debug.LogError("无法连接礼包服务器！");
          return;
        }
        if (request.Exception != null || response.DataAsText.Equals(""))
        {
          GiftFailCallback("礼包服务器错误！");
          UnityEngine.Debug.LogError("GetOrderInfo:礼包服务器错误! ");
          return;
        }
        BXSDKGetCodeGiftRp rp;
        try
        {
          rp = JsonMapper.ToObject<BXSDKGetCodeGiftRp>(response.DataAsText);
        }
        catch (Exception e)
        {
          GiftFailCallback("礼包服务器错误！");
          UnityEngine.Debug.LogError("GetCodeGift dataAsText error : " + response.DataAsText);
          UnityEngine.Debug.LogError("GetCodeGift dataAsText e:" + e.ToString());
          return;
        }
        // Any result other than "true" passes the server's reason text straight to the caller.
        if (!rp.result.Equals("true"))
        {
          GiftFailCallback(rp.reason);
          UnityEngine.Debug.LogError("GetCodeGift" + rp.result + ":" + rp.reason);
          return;
        }


        GiftSuccessCallback("领取成功", rp.reward);
      };
      BXSDKGetCodeGiftRq rq = new BXSDKGetCodeGiftRq();
      rq.game = BXChannelManager.Config.gameId;
      rq.channel = BXChannelManager.Config.channel;
      rq.uid = info.uid;
      rq.code = code;
      string jsonStr = JsonMapper.ToJson(rq);
      string url = "http://accounts.example:8080/gm/statistics_exchange/api_reward?data=" + Uri.EscapeDataString(jsonStr);
      BXHttpUtils.getInstance().UrlGet(url, callbackFunction);
    }

    /// <summary>
    /// Request body, serialized by LitJson from these public fields.
    /// </summary>
    public class BXSDKGetCodeGiftRq
    {
      public string game;
      public string channel;
      public string uid;
      public string code;
    }
    
    
    private class BXSDKGetCodeGiftRp : BXSDKResponseBase
    {
      public List<BXSDKCodeGift> reward;
    }

  }
