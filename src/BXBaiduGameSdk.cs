/*
 * Forwards statistics setup and events as JSON to the plugin named PLUGIN_NAME, through
 * BXSDKManager.NotifySdkUnified with the action "Init" or "Event". Init stores the app key that
 * Event checks later.
 */
using LitJson;
using System;
using System.Collections.Generic;
/// <summary>
/// 百度统计
/// </summary>
public class BXBaiduGameSdk{
	public static string GAME_CONFIG_PARAM_APP_KEY = "BaiduStatisticsAppKey";
	public static string PLUGIN_NAME = "bxBaiduStatistics";

	private static string _appkey="";
	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="appkey">参数.</param>
	public static void Init(string appkey, string channel){
		if(!BXGameConfigManager.IsBePlugin(PLUGIN_NAME)){
			return;
		}
		_appkey=appkey;
		if(_appkey == null || _appkey.Equals("")){
			return;
		}

		BXStatisticsInitParams initParams = new BXStatisticsInitParams();
		initParams.appkey = appkey;
		initParams.channel = channel;

		string param = JsonMapper.ToJson(initParams);

		BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "Init",param);
	}

    public static void Event(string eventId, Dictionary<string, string> data)
    {
		// Events are dropped until Init stores a non-empty key. If the plugin is not enabled, Init
		// returns before storing the key, so events stay dropped.
		if(_appkey == null || _appkey.Equals("")){
			return;
		}
		
		BXStatisticsEventParam eventParam = new BXStatisticsEventParam();
		eventParam.eventID = eventId;
		eventParam.param = data;
		
		string param = JsonMapper.ToJson(eventParam);
		
		BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "Event", param);
    }
}
