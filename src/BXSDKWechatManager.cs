/*
 * Runs one WeChat login at a time and reports the result to a single caller. Login stores the
 * callback in _temp, sets the state to login, and sends an Auth request to the bxWechat handler
 * through BXSDKManager; the reply arrives as a login notification in NotifyResult. On success, the
 * user JSON fills BXSDKUserManager.Instance.SdkUserInf, and its uid is sent as the code in an HTTP
 * GET; the answer to that request replaces the uid with the openid and fills in nickname and
 * headphoto. Each end path calls the stored callback once and returns the state to normal, and
 * Update fails a login that waits too long after the app resumes.
 */
using com.teldanex;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 微信管理
/// </summary>
public class BXSDKWechatManager : MonoBehaviour
{
	private static BXSDKWechatManager _instance;

	public static BXSDKWechatManager Instance
	{
		get
		{
			return BXSDKWechatManager._instance;
		}
	}

	private void Awake()
	{
		BXSDKWechatManager._instance = this;
		BXSDKTools.AddObserver(this, new NotificationCenter.NotificationHandler(this.NotifyResult), BXNotifyConfig.NOTIFY_DATA_ID_LOGIN);
	}

	private void NotifyResult(Notification notify)
	{
		// Notifications that arrive when no login is running are ignored.
		if (this._state != BXSDKState.login)
		{
			return;
		}
		BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
		Dictionary<string, string> param = bean.param;
		string desc = BXSDKTools.GetDicString(param, "desc");
		if (bean.type == BXNotifyConfig.UNIFIED_SUCCESS)
		{
			string userJson = BXSDKTools.GetDicString(param, "user");
			this.PraseUserJson(userJson);
		}
		else
		{
			this.UserErrorCallBack(desc);
		}
	}

	private void PraseUserJson(string json)
	{
		try
		{
			BXSDKUserManager.Instance.SdkUserInf = JsonMapper.ToObject<BXUserInfo>(json);
		}
		catch (Exception e)
		{
			BXSDKLogUtil.DebugForceLog("解析Notify UserJson错误:" + json + " e:" + e.ToString());
			this.UserErrorCallBack("渠道错误");
			return;
		}
		this.TeldanexWxLogin(BXSDKUserManager.Instance.SdkUserInf.uid, delegate(int type, string desc, WxParameterResponse resp)
		{
			// A reply after Update has timed the login out finds no login in progress and is dropped.
			if (this._state != BXSDKState.login)
			{
				return;
			}
			if (type == CALLBACK_CODE.success)
			{
				BXSDKUserManager.Instance.SdkUserInf.uid = resp.openid;
				// Clearing the param first keeps the Add calls from throwing on keys left over
				// from the parsed user JSON.
				BXSDKUserManager.Instance.SdkUserInf.param.Clear();
				BXSDKUserManager.Instance.SdkUserInf.param.Add("nickName", resp.nickname);
				BXSDKUserManager.Instance.SdkUserInf.param.Add("headphoto", resp.headimgurl);
				this.UserSuccessCallback("成功登录!", BXSDKUserManager.Instance.SdkUserInf);
			}
			else
			{
				this.UserErrorCallBack("无法登录!");
			}
			// Clears the timeout flag after the callback, because UserSuccessCallback does not
			// clear it.
			this._isStartWaitSdkReturn = false;
		});
	}

	private void UserErrorCallBack(string desc)
	{
		this._temp.callback(CALLBACK_CODE.fail, desc, null);
		// Resetting the state and the callback lets the next Login start; the caller is told
		// first, while _temp.callback is still set.
		this._state = BXSDKState.normal;
		this._temp.callback = null;
		this._isStartWaitSdkReturn = false;
	}

	private void UserSuccessCallback(string desc, BXUserInfo info)
	{
		this._temp.callback(CALLBACK_CODE.success, desc, info);
		this._state = BXSDKState.normal;
		this._temp.callback = null;
	}

	/// <summary>
	/// Code 66 goes to the caller of the refused login, and no state changes.
	/// </summary>
	private void UserProcessedCallback(OnBXSDKLoginDelegate callback, string desc)
	{
		callback(CALLBACK_CODE.processed, desc, null);
	}

	/// <summary>
	/// true means the app is going to the background, as when the auth screen opens. The timeout is
	/// measured from the return, false.
	/// </summary>
	private void OnApplicationPause(bool focus)
	{
		if (this._state != BXSDKState.login)
		{
			return;
		}
		if (!focus)
		{
			this._pauseTime = DateTime.Now.Ticks;
			this._isStartWaitSdkReturn = true;
		}
	}

	private void Update()
	{
		if (this._state != BXSDKState.login)
		{
			return;
		}
		// Ticks are 100 ns each, so dividing by TicksPerMillisecond gives milliseconds; once the
		// wait passes 15000, which is fifteen seconds after resume with no reply, the login fails.
		if (this._isStartWaitSdkReturn && this._temp.callback != null && (DateTime.Now.Ticks - this._pauseTime) / TimeSpan.TicksPerMillisecond > 15000L)
		{
			this._isStartWaitSdkReturn = false;
			this.UserErrorCallBack("等待超时!");
		}
	}

	/// <summary>
	/// 登录
	/// </summary>
	/// <param name="callback"></param>
	/// <param name="version"></param>
	public void Login(OnBXSDKLoginDelegate callback, string version = "1.0.0")
	{
		// Any state other than normal refuses the new login, so the running login keeps its
		// callback.
		if (this._state != BXSDKState.normal)
		{
			this.UserProcessedCallback(callback, "登录中，请等待!");
			return;
		}
		this._state = BXSDKState.login;
		this._temp.version = version;
		this._temp.callback = callback;
		this.LoginSDK(callback);
	}

	private void LoginSDK(OnBXSDKLoginDelegate callback)
	{
		// The result comes back later through NotifyResult, not through a return value.
		BXSDKManager.NotifySdkUnified("bxWechat", "Auth", "");
	}

	private void TeldanexWxLogin(string code, Action<int, string, WxParameterResponse> callBack)
	{
		// Held in a field so ErrorCallBack and FinishCallBack can reach it; a later call replaces
		// it.
		this._teldanexWxcallBack = callBack;
		BestHTTP.OnRequestFinishedDelegate callback = delegate(BestHTTP.HTTPRequest request, BestHTTP.HTTPResponse response)
		{
			if (request == null || response == null)
			{
				string desc = "失败，无法连接服务器!";
				this.ErrorCallBack(desc);
				BXSDKLogUtil.DebugForceLog(desc);
			}
			else if (request.Exception != null || response.DataAsText.Equals(""))
			{
				string desc = "失败，服务器无响应!";
				this.ErrorCallBack(desc);
				BXSDKLogUtil.DebugForceLog(desc);
			}
			else
			{
				WxParameterResponse resp;
				try
				{
					resp = JsonMapper.ToObject<WxParameterResponse>(response.DataAsText);
				}
				catch
				{
					string desc = "失败，服务器错误!";
					this.ErrorCallBack(desc);
					BXSDKLogUtil.DebugForceLog(desc + ":" + response.DataAsText);
					return;
				}
				UnityEngine.Debug.Log("reData:");
				this.FinishCallBack(resp);
			}
		};
		// A non-empty TELDANEX_CHANNEL in the game config overrides the channel config's channel,
		// the same choice InitSdk makes.
		string configChannel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
		string channel = configChannel.Equals("") ? BXChannelManager.Config.channel : configChannel;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("channel", channel);
		hashtable.Add("code", code);
		string url = "https://sdk.gamelogin.example/wx/wxlogin";
		BXHttpUtils.getInstance().UrlGet(url, hashtable, callback);
	}

	private void ErrorCallBack(string desc)
	{
		this._teldanexWxcallBack(CALLBACK_CODE.fail, desc, null);
	}

	private void FinishCallBack(WxParameterResponse response)
	{
		this._teldanexWxcallBack(CALLBACK_CODE.success, "", response);
	}

	/// <summary>
	/// Holds the version and the callback of the login in progress; the callback is null when no
	/// login is running.
	/// </summary>
	private BXSDKUserManager.BXSDKUserLoginTemp _temp = new BXSDKUserManager.BXSDKUserLoginTemp();

	private BXSDKState _state = BXSDKState.normal;

	/// <summary>
	/// DateTime ticks taken when the app resumes during a login.
	/// </summary>
	private long _pauseTime;

	private bool _isStartWaitSdkReturn;

	private Action<int, string, WxParameterResponse> _teldanexWxcallBack;

	/// <summary>
	/// The field names match the JSON keys of the server reply, which LitJson maps by name; unionid
	/// is parsed but not read here.
	/// </summary>
	private class WxParameterResponse
	{
		public string unionid;

		public string openid;

		public string nickname;

		public string headimgurl;
	}
}
