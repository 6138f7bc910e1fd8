/*
 * Static store for the game config, the device code string and the plugin config, with plugin
 * lookups. IsBePlugin returns false when either the config or its plugin dictionary is null.
 * GetPluginParamInt builds on it and returns 0 in three cases: the plugin is absent, the key is
 * absent (GetParam gives ""), or parsing fails, which is logged. For example, "12" gives 12 and
 * "abc" gives 0. GetPluginConfig returns null unless the plugin dictionary exists.
 * NotifImeiReadyFinish only posts NOTIF_IMEI_READY with the code as payload; it does not set Imei.
 */
using UnityEngine;

/// <summary>
/// 游戏配置管理器
/// </summary>
public class BXGameConfigManager
{
    public static BXPluginConfig pluginConfig = null;

    private static BXGameConfig _config = new BXGameConfig();
    private string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
    // SystemInfo.deviceUniqueIdentifier在Android10手机上获取的只是一个"02:00:00:00:00:00"的固定值
    private static string _imei = "QuatatorTest";


    public static BXGameConfig Config
    {
        get { return _config; }
        set { _config = value; }
    }


    public static string Imei
    {
        get{ return _imei; }
        set { _imei = value; }
    }

    public const string NOTIF_IMEI_READY = "notif_imei_ready";
	/// <summary>
	/// 通知设备码已经准备好 
	/// </summary>
	/// <param name="imei"></param>
	public static void NotifImeiReadyFinish(string imei)
	{
        BXSDKTools.PostNotification(NOTIF_IMEI_READY, imei);
	}


    /// <summary>
    /// 是否包含该组件
    /// </summary>
    public static bool IsBePlugin(string pluginName)
    {
        if (pluginConfig == null || pluginConfig.plugin == null)
        {
            return false;
        }
        return pluginConfig.plugin.ContainsKey(pluginName);
    }

    /// <summary>
    /// 获取Plugin插件中的int类型参数
    /// </summary>
    public static int GetPluginParamInt(string pluginName, string key)
    {
        if (IsBePlugin(pluginName))
        {
            string value = pluginConfig.plugin[pluginName].GetParam(key);
            if (!value.Equals(""))
            {
                try
                {
                    return int.Parse(value);
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.ToString());
                }

            }
        }
        return 0;
    }

    /// <summary>
    ///  获取配置组件 
    /// </summary>
    public static BXPluginConfig GetPluginConfig()
    {
        if (pluginConfig == null || pluginConfig.plugin == null)
        {
            return null;
        }
        return BXGameConfigManager.pluginConfig;
    }

}
