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

		BXStatisticsInitParams _Params = new BXStatisticsInitParams();
		_Params.appkey = appkey;
		_Params.channel = channel;

		string sJosnParams = JsonMapper.ToJson(_Params);

		BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "Init",sJosnParams);
	}

    public static void Event(string eventId, Dictionary<string, string> data)
    {
		if(_appkey == null || _appkey.Equals("")){
			return;
		}
		
		BXStatisticsEventParam _param = new BXStatisticsEventParam();
		_param.eventID = eventId;
		_param.param = data;
		
		string sJosnParams = JsonMapper.ToJson(_param);
		
		BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "Event", sJosnParams);
    }
}
