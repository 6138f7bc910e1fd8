/**
 *qq统计
 */
using LitJson;
using System.Collections.Generic;
public class BXQQGameSdk{
	public static string GAME_CONFIG_PARAM_APP_KEY = "QQGAMEAPPKEY";
	
	/// <summary>
	/// Both methods have empty bodies, so Init and Event here record and send nothing.
	/// </summary>
	public static void Init(string mta_appkey,string channel,string uid){
	}
	
	public static void Event(string eventId, Dictionary<string, string> data){
	}
}
