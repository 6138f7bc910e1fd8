using BestHTTP;
using System;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// http数据交互工具类
/// 各种post  get  common  方式
/// 对  http 请求    获取   响应   解析 进行的封装
/// 尽量将  请求头 内容格式统一
/// </summary>
public class BXHttpUtils
{
	private static string URL_PARAM_CONNECT_FLAG = "&";

	private static BXHttpUtils _instance;

	/// <summary>
	/// 获得单例
	/// </summary>
	/// <returns></returns>
	public static BXHttpUtils getInstance()
	{
		if (BXHttpUtils._instance == null)
		{
			BXHttpUtils._instance = new BXHttpUtils();
		}
		return BXHttpUtils._instance;
	}

	/// <summary>
	/// 请求数据
	/// </summary>
	/// <param name="url">请求路径</param>
	/// <param name="data">请求属性数值</param>
	/// <param name="callback">回调委托</param>
	public void UrlGet(string url, Hashtable data, OnRequestFinishedDelegate callback)
	{
		// The request is sent asynchronously; BestHTTP calls callback with the request and
		// response when it ends.
		string fullUrl = this.getUrl(url, data);
		BXSDKLogUtil.DebugLog("UrlGet:" + fullUrl);
		HTTPRequest request = new HTTPRequest(new Uri(fullUrl), HTTPMethods.Get, callback);
		request.Send();
	}

	public void UrlGet(string url, OnRequestFinishedDelegate callback)
	{
		BXSDKLogUtil.DebugLog("UrlGet:" + url);
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get, callback);
		request.Send();
	}

	/// <summary>
	/// Sends with no callback. A malformed url is logged instead of thrown.
	/// </summary>
	public void UrlGet(string url)
	{
		try
		{
			HTTPRequest request = new HTTPRequest(new Uri(url));
			request.Send();
		}
		catch (Exception ex)
		{
			Debug.LogError(string.Format("{0}: {1}", ex.Message, ex.StackTrace));
		}
	}

	/// <summary>
	/// Adds "?" only when url has none, and a null table returns url as it is.
	/// For example, "host/p" with channel=c and code=x gives "host/p?channel=c&amp;code=x". Pair
	/// order follows Hashtable enumeration, not insertion order.
	/// </summary>
	public string getUrl(string url, Hashtable hash)
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (hash == null)
		{
			return url;
		}
		stringBuilder.Append(url);
		if (url.IndexOf('?') == -1)
		{
			stringBuilder.Append("?");
		}
		return stringBuilder.ToString() + this.FormatHashtable(hash);
	}

	/// <summary>
	/// Null values are logged and skipped. The trailing "&amp;" is trimmed, so an empty table gives
	/// "".
	/// </summary>
	public string FormatHashtable(Hashtable hash)
	{
		StringBuilder stringBuilder = new StringBuilder();
		foreach (DictionaryEntry dictionaryEntry in hash)
		{
			if (dictionaryEntry.Value == null)
			{
				Debug.LogError("getUrl hash key:" + dictionaryEntry.Key.ToString() + " value = null");
			}
			else
			{
				stringBuilder.Append(dictionaryEntry.Key.ToString());
				stringBuilder.Append("=");
				stringBuilder.Append(dictionaryEntry.Value.ToString());
				stringBuilder.Append(BXHttpUtils.URL_PARAM_CONNECT_FLAG);
			}
		}
		string text = stringBuilder.ToString();
		if (text.Length > 0 && BXHttpUtils.URL_PARAM_CONNECT_FLAG.Equals(text.Substring(text.Length - 1, 1)))
		{
			text = text.Substring(0, text.Length - 1);
		}
		return text;
	}

	/// <summary>
	///  更加url地址访问网址,传json对象数据
	/// </summary>
	/// <param name="url">地址</param>
	/// <param name="jsonData">json数据</param>
	/// <param name="callback">回调</param>
	public void PostJson(string url, string jsonData, OnRequestFinishedDelegate callback)
	{
		// The body is jsonData encoded as UTF-8 bytes.
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, callback);
		request.RawData = Encoding.UTF8.GetBytes(jsonData);
		request.Send();
	}

	/// <summary>
	///   传入自己的url和参数,以表单字段方式提交
	/// </summary>
	/// <param name="url">地址</param>
	/// <param name="data">参数</param>
	/// <param name="callback">回调</param>
	public void UrlPost(string url, Hashtable data, OnRequestFinishedDelegate callback)
	{
		// Each entry becomes a UTF-8 form field. Every value must be non-null, since ToString is
		// called on it.
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, callback);
		foreach (DictionaryEntry dictionaryEntry in data)
		{
			request.AddField(dictionaryEntry.Key.ToString(), dictionaryEntry.Value.ToString(), Encoding.UTF8);
		}
		request.Send();
	}
}
