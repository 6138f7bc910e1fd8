/*
 * Builds game events (enter server, level up, create role, exit server) for the channel SDK, but
 * IsQihoo returns false, so every public method returns before it builds an event. Otherwise,
 * PushAndroid serializes the QihooSdkBehavior to JSON and passes it to
 * BXSDKManager.NotifyChannelSdk under the method name doSdkGetUserInfoByCP.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// 360 sdk统计工具
/// </summary>
public class ChannelQihooUtils
{
	private static string BEHAVIOR_HANDLE_NAME = "doSdkGetUserInfoByCP";

	private static bool IsQihoo()
	{
		return false;
	}

	/// <summary>
	///进入游戏服务器
	/// </summary>
	public static void EnterServer()
	{
		if (!ChannelQihooUtils.IsQihoo())
		{
			return;
		}
		QihooSdkBehavior item = new QihooSdkBehavior
		{
			type = "enterServer"
		};
		ChannelQihooUtils.PushAndroid(item);
	}

	/// <summary>
	/// 角色升级
	/// </summary>
	public static void LevelUp()
	{
		if (!ChannelQihooUtils.IsQihoo())
		{
			return;
		}
		QihooSdkBehavior item = new QihooSdkBehavior
		{
			type = "levelUp"
		};
		ChannelQihooUtils.PushAndroid(item);
	}

	/// <summary>
	/// 创建角色
	/// </summary>
	public static void CreateRole()
	{
		if (!ChannelQihooUtils.IsQihoo())
		{
			return;
		}
		QihooSdkBehavior item = new QihooSdkBehavior
		{
			type = "createRole"
		};
		ChannelQihooUtils.PushAndroid(item);
	}

	/// <summary>
	/// 退出游戏服务器
	/// </summary>
	public static void ExitServer()
	{
		if (!ChannelQihooUtils.IsQihoo())
		{
			return;
		}
		QihooSdkBehavior item = new QihooSdkBehavior
		{
			type = "exitServer"
		};
		ChannelQihooUtils.PushAndroid(item);
	}

	private static void PushAndroid(object obj)
	{
		// These methods set only type, so the dic member is serialized as an empty object.
		string text = JsonMapper.ToJson(obj);
		Debug.Log("json:" + text);
		BXSDKManager.NotifyChannelSdk(ChannelQihooUtils.BEHAVIOR_HANDLE_NAME, text);
	}
}
