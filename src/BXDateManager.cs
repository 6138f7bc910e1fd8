/*
 * Detects the first check on a new UTC calendar day by keeping the last-seen time, in Unix
 * milliseconds, in PlayerPrefs. Awake loads that time, and CheckNextDate compares its date with
 * today's UTC date, saving the current time whenever it reports a new day.
 */
using UnityEngine;
using System;

public class BXDateManager : MonoBehaviour
{
    public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1);

    private static BXDateManager _instance;
    public static BXDateManager Instance { get { return _instance; } }

    private const string DATE_LAST_TIME_KEY = "bx_date_last_time_key";

    /// <summary>
    /// Zero means nothing was saved or the saved text could not be parsed.
    /// </summary>
    private long _lastTime;

    void Awake()
    {
        _instance = this;
        Load();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void Load()
    {
        string timeStr = PlayerPrefs.GetString(DATE_LAST_TIME_KEY, "0");
        try
        {
            _lastTime = long.Parse(timeStr);
        }
        catch (Exception e)
        {
            _lastTime = 0;
            Debug.LogError("parse Long Error:" + e.ToString());
        }
    }

    public void Save()
    {
        _lastTime = BXDateManager.CurrentUnixMs();
        PlayerPrefs.SetString(DATE_LAST_TIME_KEY, _lastTime + "");
    }


    /// <summary>
    /// Throws for a date before the epoch; otherwise returns whole milliseconds since 1970.
    /// Example: 1970-01-01 00:00:01 gives 1000.
    /// </summary>
    public static long DateTimeToUnixMs(DateTime dateTime)
    {
        if (dateTime.CompareTo(BXDateManager.UnixEpoch) < 0)
        {
            throw new ArgumentException("DateTime value may not be before the epoch", "dateTime");
        }

        return (dateTime.Ticks - BXDateManager.UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond;
    }

    public static DateTime UnixMsToDateTime(long unixMs)
    {
        return new DateTime((unixMs * TimeSpan.TicksPerMillisecond) + UnixEpoch.Ticks);
    }

    public static long CurrentUnixMs()
    {
        return BXDateManager.DateTimeToUnixMs(DateTime.UtcNow);
    }

    /// <summary>
    /// Returns true and saves on the very first call, and whenever today's UTC date differs from
    /// the saved date. On the same UTC day it returns false without saving, so the stored time
    /// stays at the first check of that day.
    /// </summary>
    public bool CheckNextDate()
    {
        if(_lastTime == 0)
        {
            Save();
            return true;
        }
        DateTime oldTime = UnixMsToDateTime(_lastTime);

        DateTime nowTime = DateTime.UtcNow;
        if (nowTime.Date == oldTime.Date)
        {
            return false;
        }
        else
        {
            Save();
            return true;
        }
    }


}
