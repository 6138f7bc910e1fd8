/*
 * Receives string messages, keeps a static list of sensitive-word patterns, and passes
 * notifications on. unifiedcallback parses JSON into a BXNotifyDataBean and posts it under its id,
 * where observers such as BXSDKWechatManager pick it up. Each call to SensitiveWords builds one
 * pattern, and CheckSensitiveWords tests a name against all of them.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// notify消息代理
/// </summary>
public class BXSDKNotifyManager : MonoBehaviour
{
	private static bool _isOut = false;

	private static List<Regex> _sensitiveWords = new List<Regex>();

	/// <summary>
	/// Backslash comes first, so the backslashes added for the later characters are not escaped a
	/// second time.
	/// </summary>
	private static string[] regexMetaChars = new string[]
	{
		"\\",
		"$",
		"(",
		")",
		"*",
		"+",
		".",
		"[",
		"]",
		"?",
		"^",
		"{",
		"}"
	};

	private void ActivityInit(string imei)
	{
		BXGameConfigManager.Imei = imei;
	}

	private void GetUserCodeNotif(string code)
	{
		BXGameConfigManager.Imei = code;
	}

	private void StatisticsExit(string msg)
	{
		if (!BXSDKNotifyManager._isOut)
		{
			BXSDKNotifyManager._isOut = true;
		}
		Application.Quit();
	}

	public void SensitiveWords(string words)
	{
		UnityEngine.Debug.Log("BX -- " + words);
		for (int i = 0; i < BXSDKNotifyManager.regexMetaChars.Length; i++)
		{
			if (words.Contains(BXSDKNotifyManager.regexMetaChars[i]))
			{
				words = words.Replace(BXSDKNotifyManager.regexMetaChars[i], "\\" + BXSDKNotifyManager.regexMetaChars[i]);
			}
		}

		try
		{
			// For example, "a.b" becomes "a\.b" and the pattern ".*(a\.b).*", which matches any
			// name that contains "a.b"; a pattern that still fails to build is logged and skipped.
			Regex item = new Regex(".*(" + words + ").*");
			BXSDKNotifyManager._sensitiveWords.Add(item);
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogError("BX SensitiveWords error1 :" + ex);
			UnityEngine.Debug.LogError("BX SensitiveWords error2 :" + words);
		}
	}

	/// <summary>
	/// 检测玩家昵称是否合法
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public static bool CheckSensitiveWords(string name)
	{
		// With no patterns loaded, every name passes.
		if (BXSDKNotifyManager._sensitiveWords == null || BXSDKNotifyManager._sensitiveWords.Count == 0)
		{
			return false;
		}
		for (int i = 0; i < BXSDKNotifyManager._sensitiveWords.Count; i++)
		{
			if (BXSDKNotifyManager._sensitiveWords[i].IsMatch(name))
			{
				return true;
			}
		}
		return false;
	}

	private void unifiedcallback(string data)
	{
		BXNotifyDataBean bean = JsonMapper.ToObject<BXNotifyDataBean>(data);
		this.MessageDispense(bean);
	}

	private void MessageDispense(BXNotifyDataBean bean)
	{
		BXSDKTools.PostNotification(bean.id, bean);
	}
}
