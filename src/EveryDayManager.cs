/*
 * Counts app launches in total, distinct days played and launches today. It keeps these counts as
 * JSON in PlayerPrefs, under a key made from the type name and newEditionId. Init must run before
 * the query methods, since they read the loaded record. On the first launch of a new day, Init
 * also triggers the daily reset hooks of the user-data and red-packet managers.
 */
using GameCommon.BXLog;
using GameConstantsInfo;
using brisato.BXSDKLocal.BXLog;
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using UnityEngine;

public class EveryDayManager : SingleBase<EveryDayManager>
{
    #region 记录每日登陆游戏记录
    /// <summary>
    /// Part of the PlayerPrefs key. Changing it makes DataRead start from a fresh record.
    /// </summary>
    private int newEditionId = 0;//版本id记录
    public class EveryDayApp
    {
        public int openAppCount = 0;
        public int openAppDay = 0;
        /// <summary>
        /// Starts at 1 because a new day's first launch sets it to 1 rather than adding to it.
        /// </summary>
        public int openAppEveryDayCount = 1;
    }

    private EveryDayApp _appData;

    public void Init()
    {
        // A fresh default record is used when nothing is saved, so all counts start from zero.
        _appData = DataRead<EveryDayApp>();
        _appData.openAppCount = _appData.openAppCount+1; 
        SingleBase<UserDataManager>.Instance().Init();
        SingleBase<RedPackManager>.Instance().Init();
        // A new day increments the day counter, resets today's count to 1 and runs the daily
        // hooks. The same day only increments today's count.
        if (!BXDateUtil.IsSameDay())
        {
            _appData.openAppDay = _appData.openAppDay + 1;
            _appData.openAppEveryDayCount = 1;
            SingleBase<RedPackManager>.Instance().EveryDayOnce();
            SingleBase<UserDataManager>.Instance().EveryDayOnce();
        }
        else
        {
            _appData.openAppEveryDayCount = _appData.openAppEveryDayCount + 1;
        }
        BXDateUtil.ConvertDateTimeToLong(DateTime.Now);
        // Saved on every launch, so the counts persist even if the session ends early.
        DataSave(_appData);
    }
    /// <summary>
    /// 是否是玩够1天之后
    /// </summary>
    /// <returns></returns>
    public bool IsAfterDutiful()
    {
        if (_appData.openAppDay > 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 开启游戏次数大于1次
    /// </summary>
    /// <returns></returns>
    public bool IsAfterFirst()
    {
        if (_appData.openAppCount > 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 总登陆天数_今日登陆次数_总登陆次数"
    /// </summary>
    /// <returns></returns>
    public string GetStatisticsHand()
    {
        // For example, day 3, second launch today and tenth launch overall gives "3_2_10".
        return _appData.openAppDay + "_" + _appData.openAppEveryDayCount + "_" + _appData.openAppCount;
    }
    #endregion
    #region data存取
    private T DataRead<T>() where T : new()
    {
        // For the nested record type the key is "EveryDayManager+EveryDayApp0", since a nested
        // type's name includes its outer class after a plus sign.
        string str = typeof(T).ToString()+newEditionId;
        if (PlayerPrefs.HasKey(str))
        {
            return JsonToObject<T>(PlayerPrefs.GetString(str));
        }
        return new T();
    }
    private void DataSave<T>(T t)
    {
        string json = ObjectToJSON(t);
        PlayerPrefs.SetString(typeof(T).ToString() + newEditionId, json);
    }
    public static T JsonToObject<T>(string jsonText)
    {
        // With no data-contract attributes, DataContractJsonSerializer handles the public fields
        // of a plain class.
        var ser = new DataContractJsonSerializer(typeof(T));
        T jsonObject;
        using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonText)))
        {
            jsonObject = (T)ser.ReadObject(stream);
            stream.Dispose();
        }
        return jsonObject;
    }
    public static string ObjectToJSON<T>(T obj)
    {
        var ser = new DataContractJsonSerializer(typeof(T));
        string json = string.Empty;
        using (var stream = new MemoryStream())
        {
            ser.WriteObject(stream, obj);
            // WriteObject leaves the position at the end, so the stream is rewound before it is
            // read back.
            stream.Seek(0, SeekOrigin.Begin);
            using (var streamInfo = new StreamReader(stream))
            {
                json = streamInfo.ReadToEnd();
            }
        }
        return json;
    }
    #endregion
    #region 其他组件调用
    /// <summary>
    /// 检查是能弹评分
    /// </summary>
    /// <returns></returns>
    public bool OpenAppraiseUI()
    {
        // The prompt is allowed only when the online setting enables it and the stored appraisal
        // day is not today.
        if (SingleBase<OnlineParamManager>.Instance().IsPoupAppStoreComment() && (!BXDateUtil.IsSameDayTip(BXDateUtil.ToDayAppraise)))
        {
            return true;
        }
        return false;
    }
    #endregion



}
