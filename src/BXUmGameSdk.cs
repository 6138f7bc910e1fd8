/*
 * Forwards Umeng statistics calls to a native plugin named bxUmeng through
 * BXSDKManager.NotifySdkUnified, passing a method name and a single string argument. Event and
 * ProfileSignIn serialize data holders to JSON with LitJson, while the level calls pass the level
 * name as the argument. None of these methods catch exceptions; the manager's try/catch blocks
 * cover the Event and level calls.
 */
using System.Collections.Generic;
using Umeng.GA;
using LitJson;

public class BXUmGameSdk
{

    private const bool IsAndroidUmeng = true;
    private const string PLUGIN_NAME = "bxUmeng";


    public static void Init(string key, string channel)
    {
    }

    public static void Event(string eventId, Dictionary<string, string> attributes)
    {
        BXStatisticsEventParam eventParam = new BXStatisticsEventParam();
        eventParam.eventID = eventId;
        eventParam.param = attributes;
        // LitJson serializes the public fields by name, e.g. {"eventID":"login","param":{}} for a
        // login with an empty map.
        string param = LitJson.JsonMapper.ToJson(eventParam);
        BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "Event", param);
    }

    public static void Pay(double cash, PaySource source, double coin)
    {
    }
    public static void Pay(double cash, PaySource source, string item, int amount, double price)
    {
    }
    public static void Buy(string item, int amount, double price)
    {
    }
    public static void Use(string item, int amount, double price)
    {
    }

    public static void StartLevel(string level)
    {
        BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "startLevel", level);
    }
    public static void FinishLevel(string level)
    {
        BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "finishLevel", level);
    }
    public static void FailLevel(string level)
    {
        BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "failLevel", level);
    }

    public static void SetUserLevel(int level)
    {

    }

    public static void ProfileSignIn(string userId, string provider)
    {
        BXStatisticsProfileSignIn profile = new BXStatisticsProfileSignIn();
        profile.provider = provider;
        profile.id = userId;
        string param = LitJson.JsonMapper.ToJson(profile);
        // Sign-in is sent under the "Event" method name as JSON with provider and id fields, not
        // as an eventID/param holder.
        BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "Event", param);
    }

    public static void onProfileSignOff()
    {
        // Sign-off passes an empty string as its argument.
        BXSDKManager.NotifySdkUnified(PLUGIN_NAME, "onProfileSignOff", "");
    }

    public static void Bonus(double coin, BonusSource source)
    {

    }
    public static void Bonus(string item, int amount, double price, BonusSource source)
    {

    }

    public static void Event(string eventId)
    {
    }
    public static void Event(string eventId, string label)
    {
    }

    public static void PageBegin(string pageName)
    {
    }

    public static void PageEnd(string pageName)
    {
    }
}
