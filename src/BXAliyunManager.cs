/*
 * Runs OSS uploads and downloads behind a cache of temporary credentials. UploadingFromLocal and
 * DownloadFromLocal first ask _access whether it is available. If it is not, they wrap the
 * caller's callback in a delegate and call GetAccess. GetAccess asks the statistics server for
 * credentials by game, channel and user, parses the JSON reply into GetAccessRp and copies it into
 * _access. The delegate then goes on to Upload or DownLoad, or passes the failure text to the
 * caller. Instance is set only in Awake, so it is null until that runs.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using BestHTTP;
using System.Collections.Generic;

public class BXAliyunManager : MonoBehaviour
{
	/// <summary>
	/// Overwritten by each Awake, so the component that woke last is the one Instance returns.
	/// </summary>
	private static BXAliyunManager _instance;
	/// <summary>
	/// Shared credential cache, filled only when GetAccess succeeds and read through IsAvailable
	/// before every upload or download.
	/// </summary>
	private AliyunAccess _access = new AliyunAccess ();
	private BXSDKState _state = BXSDKState.normal;
	
	public static BXAliyunManager Instance {
		get{ return _instance; }
	}
	
	void Awake ()
	{
		_instance = this;
	}

	public void UploadingFromLocal (OnBXSDKDelegate callback, string uid, string fileName, string serverPath)
	{
		if (!_access.IsAvailable ()) {
			// Defers the upload until the credential request finishes; on any failure the caller's
			// callback gets fail with the server's message instead.
			OnBXSDKDelegate access = delegate(int type, string desc) {
				if (type == CALLBACK_CODE.success) {
					Upload (callback, fileName, serverPath);
				} else {
					callback (CALLBACK_CODE.fail, desc);
				}
			};
			GetAccess (access, uid);
			BXSDKLogUtil.DebugLog ("UploadingFromLocal getAccess!");
			return;
		}
		Upload (callback, fileName, serverPath);
	}
	
	public void DownloadFromLocal (OnBXSDKOssDelegate callback, string uid, Dictionary<string,string> fileNames, string serverPath)
	{
		if (!_access.IsAvailable ()) {
			OnBXSDKDelegate access = delegate(int type, string desc) {
				if (type == CALLBACK_CODE.success) {
					DownLoad (callback, fileNames, serverPath);
				} else {
					// The download callback takes four arguments, so a failure passes empty
					// strings for the last two.
					callback (CALLBACK_CODE.fail, desc, "", "");
				}
			};
			GetAccess (access, uid);
			return;
		}
		DownLoad (callback, fileNames, serverPath);
	}
	
	
	
	private void Upload (OnBXSDKDelegate callback, string fileName, string serverPath)
	{
		BXSDKLogUtil.DebugLog ("Start UpLoad!");
		BXSDKLogUtil.DebugForceLog ("not install plugin");
	}
	
	
	
	private void DownLoad (OnBXSDKOssDelegate callback, Dictionary<string,string> fileNames, string serverPath)
	{
		BXSDKLogUtil.DebugForceLog ("not install plugin");
	}
	
	//服务器阿里云token
	void GetAccess (OnBXSDKDelegate accessCallback, string uid)
	{
		ChannelConfig config = BXChannelManager.Config;
		// Without channel config no request is sent and the callback fails at once, before
		// GetAccess returns.
		if (config == null) {
			accessCallback (CALLBACK_CODE.fail, ("渠道配置文件错误!"));
			BXSDKLogUtil.DebugForceLog ("GetAccess: 渠道配置文件错误!");
			return;
		}
		OnRequestFinishedDelegate onRequestFinished = delegate(HTTPRequest request, HTTPResponse response) {
			// A null request or response is treated as no connection.
			if (request == null || response == null) {
				accessCallback (CALLBACK_CODE.fail, ("账号获取失败 无法连接服务器"));
				BXSDKLogUtil.DebugForceLog ("GetOrderInfo:账号获取失败 无法连接服务器 ");
				return;
			}
			// Because of short-circuit evaluation, DataAsText is read only when the request raised
			// no exception; an empty body also counts as a server error.
			if (request.Exception != null || response.DataAsText.Equals ("")) {
				accessCallback (CALLBACK_CODE.fail, ("账号服务器错误!"));
				BXSDKLogUtil.DebugForceLog ("GetOrderInfo:账号服务器错误! ");
				return;
			}
			GetAccessRp access;
			try {
				access = JsonMapper.ToObject<GetAccessRp> (response.DataAsText);
			} catch (Exception e) {
				accessCallback (CALLBACK_CODE.fail, ("账号服务错误!"));
				BXSDKLogUtil.DebugForceLog ("GetOrderInfo dataAsText error : " + response.DataAsText);
				BXSDKLogUtil.DebugForceLog ("GetOrderInfo dataAsText e:" + e.ToString ());
				return;
			}
			// The result must be non-empty and not the literal "false"; for example "true" passes,
			// while a missing field, which keeps its empty default, fails.
			if (string.IsNullOrEmpty (access.result) || access.result.Equals ("false")) {
				accessCallback (CALLBACK_CODE.fail, ("账号获取失败! 错误码:" + access.reason));
				BXSDKLogUtil.DebugForceLog ("账号获取失败! 错误码:" + access.reason + " data:" + response.DataAsText);
				return;
			}
			BXSDKLogUtil.DebugLog ("GetAccess success");
			
			_access.accessKeyId = access.accessKeyId;
			_access.accessKeySecret = access.accessKeySecret;
			_access.securityToken = access.securityToken;
			// A missing or empty expiry is stored as 0 rather than parsed.
			_access.tokenExpireTime = string.IsNullOrEmpty (access.tokenExpireTime) ? 0 : long.Parse (access.tokenExpireTime);
			// Records the fetch moment as Unity's seconds since startup.
			_access.time = Time.time;
			accessCallback (CALLBACK_CODE.success, ("账号获取失败! 错误码:" + access.reason));
		};
		
		// Query parameters are the game id, the channel and the caller's uid.
		Hashtable param = new Hashtable ();
		param.Add ("gid", config.payGameId);
		param.Add ("cid", config.channel);
		param.Add ("uid", uid);
		string url = "http://statistics.sdk-host.example:8080/gm/aliyun_os/api_oss_sts";
		BXHttpUtils.getInstance ().UrlGet (url, param, onRequestFinished);
	}

	/// <summary>
	/// Mirrors the server JSON; every field starts as an empty string, so keys absent from the
	/// reply read as empty rather than null.
	/// </summary>
	private class GetAccessRp
	{
		public string result = string.Empty;
		public string status = string.Empty;
		public string accessKeyId = string.Empty;
		public string accessKeySecret = string.Empty;
		public string securityToken = string.Empty;
		public string expiration = string.Empty;
		public string tokenExpireTime = string.Empty;
		public string reason = string.Empty;
	}
}
