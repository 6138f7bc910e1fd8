using UnityEngine;

/// <summary>
/// 调试信息辅助类
/// </summary>
public class BXSDKLogUtil
{
	/// <summary>
	/// Stays true until LoadGameConfig copies the config's debug flag.
	/// </summary>
	public static bool debug = true;

	/// <summary>
	/// 调试
	/// </summary>
	/// <param name="msg"></param>
	public static void DebugLog(string msg)
	{
		if (BXSDKLogUtil.debug)
		{
			Debug.Log("teldanex:" + msg);
		}
	}

	/// <summary>
	/// 强制调试
	/// </summary>
	/// <param name="msg"></param>
	public static void DebugForceLog(string msg)
	{
		// Ignores debug and always logs at error level.
		Debug.LogError("teldanex:" + msg);
	}
}
