/*
 * Sends game statistics to three analytics wrappers (Umeng, Baidu, TalkingData) through a lazily
 * created singleton. init should run first: it starts each wrapper with keys read from game and
 * channel config, stores the ids, starts the gameTime timer and logs a login event for returning
 * users. Named timers live in _eventTime: BeginTime records a start time, and EndTime reports the
 * elapsed milliseconds as the "time" attribute of an event with the same id. Payment, ad and login
 * helpers build string dictionaries and send them through Event, which catches and logs exceptions
 * so callers never see them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BXStatisticsManage
{
    private string _gameId = string.Empty;
    private string _channelId = string.Empty;
    private string _uid = string.Empty;
    /// <summary>
    /// Start times keyed by event id, stored as boxed DateTime values. BeginTime is the only
    /// writer, and EndTime leaves the entry in place, so a second EndTime measures again from the
    /// same start.
    /// </summary>
    private Hashtable _eventTime = new Hashtable();

    private static BXStatisticsManage _instance = null;

    private const string LOGIN = "login";

    private const string GAME_TIME = "gameTime";

    private const string MENU_OPERATION = "menu_operation";
    /// <summary>
    /// 支付开始事件id
    /// </summary>
    public const string EVENT_PAY_START = "pay_start";
    /// <summary>
    /// 支付成功事件id
    /// </summary>
    public const string EVENT_PAY_SUCCEED = "pay_succeed";
    /// <summary>
    /// 支付失败事件id
    /// </summary>
    public const string EVENT_PAY_FAIL = "pay_fail";
    /// <summary>
    /// 支付取消事件id
    /// </summary>
    public const string EVENT_PAY_CANCEL = "pay_cancel";
    /// <summary>
    /// 打点事件id
    /// </summary>
    public const string EVENT_END_POINT = "event_point";

    public const string EVENT_PAY_DETAILED = "payDetailed";

    public const string EVENT_PLAY_AD_STATE = "playAdState";

    private static string event_url = BXSDKConst.GM_STATISTICS_EVENT_HOST;

    /// <summary>
    /// Created on first access; init sets the stored ids on whichever instance it is called on.
    /// </summary>
    public static BXStatisticsManage Instance
    {
        get
        {
            if (_instance == null)
                _instance = new BXStatisticsManage();
            return _instance;
        }
    }

    public BXStatisticsManage()
    {
    }

    /// <summary>
    /// Any exception from a config lookup or wrapper Init is logged, and every step after it is
    /// skipped, so the ids and the gameTime timer may stay unset.
    /// </summary>
    public void init(String gameId, String channelId, String uid, bool newUser)
    {
        try
        {

            // Read from game config and passed on to TalkingData, which uses it to build its
            // server tag.
            string version = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_S_VER");
            Debug.Log("channelId:" + channelId);

            BXUmGameSdk.Init(BXChannelManager.Config.unKey, channelId);
            BXBaiduGameSdk.Init(BXSDKTools.GetDicString(BXGameConfigManager.Config.param, BXBaiduGameSdk.GAME_CONFIG_PARAM_APP_KEY), channelId);
            BXTalkingGameSdk.Init(BXSDKTools.GetDicString(BXGameConfigManager.Config.param, BXTalkingGameSdk.GAME_CONFIG_PARAM_APP_KEY),
                channelId, version);

            _gameId = gameId;

            _channelId = channelId;

            _uid = uid;

            // Starts the session timer that Destroy reports.
            this.BeginTime(GAME_TIME);

            // A returning user (newUser false) gets a login event right away; new users get none
            // here.
            if (!newUser)
            {
                Instance.Login();
            }
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 应用退出，需结束整个游戏使用时长的统计，记录事件。
    /// </summary>
    public void Destroy()
    {
        // Reports gameTime measured from init; nothing is sent if init failed before BeginTime.
        this.EndTime(GAME_TIME);
    }
    /// <summary>
    /// 记录事件(无属性值)
    /// </summary>
    /// <param name="eventId"></param>
    public void Event(String eventId)
    {
        try
        {
            // A fixed "def" attribute is sent so each wrapper receives a one-entry map rather than
            // an empty one.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("def", "default");
            BXUmGameSdk.Event(eventId, data);
            BXBaiduGameSdk.Event(eventId, data);
            BXTalkingGameSdk.Event(eventId, data);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }
    /// <summary>
    /// 记录事件(有属性值)
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="desc"></param>
    public void Event(String eventId, String desc)
    {
        try
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("desc", desc);
            BXUmGameSdk.Event(eventId, data);
            BXBaiduGameSdk.Event(eventId, data);
            BXTalkingGameSdk.Event(eventId, data);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// Passes the caller's dictionary unchanged to all three wrappers, with Baidu called first,
    /// unlike the other overloads.
    /// </summary>
    public void Event(String eventId, Dictionary<string, string> data)
    {
        try
        {
            BXBaiduGameSdk.Event(eventId, data);
            BXUmGameSdk.Event(eventId, data);
            BXTalkingGameSdk.Event(eventId, data);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// 如果有start的时候Reset页面时间。
    /// </summary>
    /// <param name="eventId"></param>
    public void BeginTime(string eventId)
    {
        // Calling BeginTime again for a running id resets its start to now.
        if (_eventTime.Contains(eventId))
        {
            _eventTime[eventId] = DateTime.Now;
        }
        else
        {
            _eventTime.Add(eventId, DateTime.Now);
        }
    }

    public void EndTime(string eventId)
    {
        // An empty string means no start was recorded. Example: BeginTime("a") at 10:00:00.000 and
        // EndTime("a") at 10:00:02.500 send event "a" with time "2500".
        string time = getEventTime(eventId);
        if (time.Equals(""))
        {
            return;
        }

        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("time", time);

        Event(eventId, data);
    }

    public string getEventTime(string eventId)
    {
        if (!_eventTime.ContainsKey(eventId))
        {
            return "";
        }
        // The cast holds because BeginTime stores only DateTime values under these keys.
        return ExecDateDiff((DateTime)_eventTime[eventId], DateTime.Now);
    }

    public void Login()
    {
        // Login carries an empty attribute map through the dictionary overload of Event.
        Dictionary<string, string> data = new Dictionary<string, string>();
        this.Event(LOGIN, data);
    }

    /// <summary>
    /// 足迹统计
    /// </summary>
    /// <param name="dic"></param>
    public void MenuOperation(Dictionary<string, string> dic)
    {
        // The caller's map is sent as is under the menu_operation id.
        this.Event(MENU_OPERATION, dic);
    }

    public void StartLevel(String level)
    {
        try
        {
            BXTalkingGameSdk.StartLevel(level);
            BXUmGameSdk.StartLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    public void FinishLevel(String level)
    {
        try
        {
            BXTalkingGameSdk.FinishLevel(level);
            BXUmGameSdk.FinishLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    public void FailLevel(String level)
    {
        try
        {
            BXTalkingGameSdk.FailLevel(level);
            BXUmGameSdk.FailLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// Umeng gets a failure for an exit, while TalkingData gets the cause "exit".
    /// </summary>
    public void ExitLevel(String level)
    {
        try
        {
            BXTalkingGameSdk.ExitLevel(level, "exit");
            BXUmGameSdk.FailLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// For Umeng a reset is reported as a fresh start of the level.
    /// </summary>
    public void ResetLevel(String level)
    {
        try
        {
            BXTalkingGameSdk.ResetLevel(level);
            BXUmGameSdk.StartLevel(level);
        }
        catch (Exception e)
        {
            Debug.Log("statistics:" + e);
        }
    }

    /// <summary>
    /// UMeng添加登录账户
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="provider"></param>
    public void ProfileSignIn(string userId, string provider)
    {
        // There is no try/catch here, so an exception from the Umeng call reaches the caller and
        // TalkingData is not called. Only Umeng receives the provider.
        BXUmGameSdk.ProfileSignIn(userId, provider);
        BXTalkingGameSdk.ProfileSignIn(userId);
    }

    /// <summary>
    /// The device id and OAID both come from TalkingData.
    /// </summary>
    public static string GetDeviceId() {

        return BXTalkingGameSdk.GetDeviceId();
    }

    public static string GetOAID()
    {

        return BXTalkingGameSdk.GetOAID();
    }

    /// <summary>
    /// 开始付费
    /// </summary>
    /// <param name="payName">支付商品</param>
    /// <param name="price">支付金额（元）</param>
    public void BeginPay(string payName, string price, string function = "")
    {
        // The attribute keys match PayData's, so start and result events share price, item_name
        // and function_name.
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("price", price);
        data.Add("item_name", payName);
        // An empty function omits function_name. Passing null throws here, because Equals is
        // called on it.
        if (!function.Equals(""))
        {
            data.Add("function_name", function);
        }

        Event(EVENT_PAY_START, data);
    }

    /// <summary>
    /// 支付打点
    /// </summary>
    /// <param name="type">0：失败，1：成功，2:取消</param>
    /// <param name="payName">商品</param>
    /// <param name="price">价钱</param>
    public void PayData(int type, string payName, string price, string order, string function = "")
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("price", price);
        data.Add("item_name", payName);
        data.Add("order_info", order);
        if (!function.Equals(""))
        {
            data.Add("function_name", function);
        }

        string eventId;
        // Any type other than 1 or 2, including 0 and unknown codes such as 5, is reported as a
        // failure.
        switch (type)
        {
            case 1:
                eventId = EVENT_PAY_SUCCEED;
                break;
            case 2:
                eventId = EVENT_PAY_CANCEL;
                break;
            default:
                eventId = EVENT_PAY_FAIL;
                break;
        }

        Event(eventId, data);
    }

    /// <summary>
    /// 广告埋点
    /// </summary>
    /// <param name="type">0：开始前，1：准备好，2：播放异常，3：观看完成</param>
    /// <param name="desc">描述</param>
    public void PlayAdEvent(int adId, int type, string desc)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        // Ids and types are turned into strings, and a null desc becomes "". For example, adId 3,
        // type 1 and desc null give type "1", adId "3" and desc "".
        data.Add("type", "" + type);
        data.Add("adId", "" + adId);
        data.Add("desc", desc ?? "");
        Event(EVENT_PLAY_AD_STATE, data);
    }

    private void OnRequestFinished(BestHTTP.HTTPRequest request, BestHTTP.HTTPResponse response)
    {
        if (request == null || response == null || response.DataAsText.Equals("0"))
        {
            return;
        }
        if (request.Exception != null)
        {
            UnityEngine.Debug.LogError(string.Format("{0}: {1}", request.Exception.Message, request.Exception.StackTrace));
            return;
        }
    }

    /// <summary>
    /// 计算2个日期间隔 返回毫秒数
    /// </summary>
    /// <param name="dateBegin">起始日期</param>
    /// <param name="dateEnd">结束日期</param>
    /// <returns>毫秒数</returns>
    public static string ExecDateDiff(DateTime dateBegin, DateTime dateEnd) {
        // Duration makes the result non-negative whatever the argument order. The double is
        // formatted with the current culture and may have a fraction, e.g. "1500" for 1.5 s or
        // "1500.1234".
        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();

        return ts.TotalMilliseconds + "";
    }

    /// <summary>
    /// Same absolute difference in minutes, e.g. 90 seconds apart gives 1.5.
    /// </summary>
    public static double ExecDateDiffMinutes(DateTime dateBegin, DateTime dateEnd) {
        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();

        return ts.TotalMinutes;
    }

    public static double ExecDateDiffSecond(DateTime dateBegin, DateTime dateEnd) {
        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();

        // Milliseconds divided by 1000, e.g. 2500 ms gives 2.5.
        return ts.TotalMilliseconds / 1000;
    }
}
