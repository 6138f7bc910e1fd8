/*
 * Static helpers that convert Unix seconds to local DateTime values and format times for display;
 * their results depend on the device clock and time zone. Colons in the format strings are escaped
 * so they stay literal.
 */
using System;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;

public class TimeUtil: MonoBehaviour
{
    public static int NowHour()
    {
        return DateTime.Now.Hour;
    }

    /// <summary>
    /// 当前时间转换成秒
    /// </summary>
    public static long UnixTimeSecond()
    {
        // A Local DateTime carries the zone offset, so the result is true UTC seconds.
        return new DateTimeOffset(DateTime.Now).ToUnixTimeSeconds();
    }

    public static long UnixTimeSecond(DateTime dateTime)
    {
        return new DateTimeOffset(dateTime).ToUnixTimeSeconds();
    }

    /// <summary>
    /// Adds the seconds to the Unix epoch in UTC and turns the result into local time with the
    /// zone offset of that moment. For example, 86400 gives midnight UTC of 2 Jan 1970 plus the
    /// zone offset. The result's Kind is Local.
    /// </summary>
    public static DateTime UnixTimeToDateTime(long timestamp) {
        return new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc).AddSeconds(timestamp).ToLocalTime();
    }

    public static int PassDays(long timestamp) {
        DateTime time = UnixTimeToDateTime(timestamp);
        DateTime nowTime = DateTime.Now;
        // Compares calendar dates, not elapsed hours. For example, 23:50 yesterday against 00:10
        // today gives 1, and a future timestamp gives a negative count.
        TimeSpan passTime = nowTime.Date - time.Date;
        return passTime.Days;
    }

    public static string NowHHMM() {
        DateTime nowTime = DateTime.Now;
        return nowTime.ToString("HH\\:mm");
    }

    public static string NowTimeYYYYMMDDHHMMSS() {
        DateTime nowTime = DateTime.Now;
        return nowTime.ToString("yyyy-MM-dd HH\\:mm\\:ss");
    }

    public static string UnixTimeYYYYMMDDHHMMSS(long timestamp) {
        DateTime nowTime = UnixTimeToDateTime(timestamp);
        return nowTime.ToString("yyyy-MM-dd HH\\:mm\\:ss");
    }

    public static string UnixTimeShowLastestMsgTime(long timestamp)
    {
        DateTime nowTime = UnixTimeToDateTime(timestamp);
        TimeSpan passTime = DateTime.Now - nowTime;
        // Days counts whole 24-hour spans, so a message from 23:00 yesterday viewed at 09:00 still
        // shows only its HH:mm.
        if (passTime.Days == 0) {
            return nowTime.ToString("HH\\:mm");
        } else {
            return nowTime.ToString("MM月dd日");
        }
    }

    /// <summary>
    /// 返回下一天日期距离当前时间
    /// </summary>
    public static string TimeToNextDayHHMMSS() {
        string dataString;
        TimeSpan day;
        // This is the time left until local midnight. At 22:30:15 it is 1:29:45, shown as
        // 01:29:45.
        day = DateTime.Now.Date.AddDays(1) - DateTime.Now;
        dataString = day.ToString("hh\\:mm\\:ss");
        return dataString;
    }

    /// <summary>
    /// 返回下一天日期距离传入时间秒数
    /// </summary>
    public static double TimeToNextDaySeconds(long timestamp) {
        double time;
        TimeSpan day;
        DateTime preTime = UnixTimeToDateTime(timestamp);
        // Measured to the midnight after today, not after the timestamp's own day. A timestamp
        // from two days ago gives more than 86400.
        day = DateTime.Now.Date.AddDays(1) - preTime;
        time = day.TotalSeconds;
        return time;
    }

    public static string TimeFromUnixHHMMSS(long time) {
        // The argument is read as ticks of 100 nanoseconds, so 36000000000 gives 01:00:00.
        TimeSpan s = new TimeSpan(time);
        return s.ToString("hh\\:mm\\:ss");
    }

    public static DateTime FeatureTime(int hh, int mm, int ss)
    {
        DateTime curTime = DateTime.Now;
        // Offsets are added to the current moment. At 10:00, arguments 1, 30, 0 give 11:30, and
        // negative values move back.
        curTime = curTime.AddHours(hh).AddMinutes(mm).AddSeconds(ss);
        return curTime;
    }
}
