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

    private void GiftProcessed(OnBXSDKGiftCodeDelegate callback, string desc)
    {
      callback(CALLBACK_CODE.processed, desc, null);
    }

    private void GiftSuccessCallback(string desc, List<BXSDKCodeGift> awards)
    {
      GiftCallBack(CALLBACK_CODE.success, desc, awards);
    }
    
    private void GiftCallBack(int tye, string desc, List<BXSDKCodeGift> awards = null)
    {
      _callback(tye, desc, awards);
      _state = BXSDKState.normal;
    }
    
    public void GetCodeGift(OnBXSDKGiftCodeDelegate callback, string code)
    {
      if (_state != BXSDKState.normal)
      {
        GiftProcessed(callback, "正在查询~");
        return;
      }
      _callback = callback;
      if (code == null || code.Equals("") || code.Length < 5 || code.Length > 100)
      {
        GiftFailCallback("输入的礼包码不正常！");
        return;
      }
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
        BXSDKGetCodeGiftRp rq;
        try
        {
          rq = JsonMapper.ToObject<BXSDKGetCodeGiftRp>(response.DataAsText);
        }
        catch (Exception e)
        {
          GiftFailCallback("礼包服务器错误！");
          UnityEngine.Debug.LogError("GetCodeGift dataAsText error : " + response.DataAsText);
          UnityEngine.Debug.LogError("GetCodeGift dataAsText e:" + e.ToString());
          return;
        }
        if (!rq.result.Equals("true"))
        {
          GiftFailCallback(rq.reason);
          UnityEngine.Debug.LogError("GetCodeGift" + rq.result + ":" + rq.reason);
          return;
        }


        GiftSuccessCallback("领取成功", rq.reward);
      };
      BXSDKGetCodeGiftRq rq1 = new BXSDKGetCodeGiftRq();
      rq1.game = BXChannelManager.Config.gameId;
      rq1.channel = BXChannelManager.Config.channel;
      rq1.uid = info.uid;
      rq1.code = code;
      string jsonStr = JsonMapper.ToJson(rq1);
      string url = "http://accounts.example:8080/gm/statistics_exchange/api_reward?data=" + Uri.EscapeDataString(jsonStr);
      BXHttpUtils.getInstance().UrlGet(url, callbackFunction);
    }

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
