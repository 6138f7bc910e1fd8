/*
 * Time helpers: millisecond constants, conversions between DateTime and millisecond counts since
 * 1970-01-01, and once-per-day checks that keep a seconds timestamp in PlayerPrefs.
 * ConvertDateTimeToLong and ConvertDateTimeToLongTip write that timestamp. IsSameDay and
 * IsSameDayTip read it back through the private Convert helpers and compare its calendar date with
 * today. The two pairs work the same way; the Tip pair takes the PlayerPrefs key from its caller
 * instead of using the fixed "lastDay".
 */
using System;
using UnityEngine;

/// <summary>
/// 时间操作通用类
/// </summary>
public class BXDateUtil
{
    /// <summary>
    /// 半秒 
    /// </summary>
    public const long SECOND_HALF = 0500L;

    /// <summary>
    /// 每秒的毫秒数  
    /// </summary>
    public const long SECOND = 1000L;

    /// <summary>
    /// 每半分钟的毫秒数 
    /// </summary>
    public const long HALFMINUTE = 30000L;

    /// <summary>
    /// 每分钟的毫秒数 
    /// </summary>
    public const long MINUTE = 60000L;

    /// <summary>
    /// 每小时的毫秒数 
    /// </summary>
    public const long HOUR = 3600000L;

    /// <summary>
    /// 每天的毫秒数 
    /// </summary>
    public const long DAY = 86400000L;

    /// <summary>
    /// 每星期的毫秒数 
    /// </summary>
    public const long WEEK = 604800000L;

    /// <summary>
    /// 每月的毫秒数，按30天算 
    /// </summary>
    public const long MONTH = 2592000000L;

    /// <summary>
    /// 每年的毫秒数，按365天算 
    /// </summary>
    public const long YEAR = 31536000000L;

    /// <summary>
    /// The epoch has no DateTimeKind, so the subtraction below only compares raw ticks. Passing a
    /// UTC value gives real Unix milliseconds, and passing a local value gives milliseconds on the
    /// local wall clock.
    /// </summary>
    public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1);

    /// <summary>
    /// dotnet时间转unix13位key
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public static long DateTimeToUnixMs(DateTime dateTime)
    {
        if (dateTime.CompareTo(UnixEpoch) < 0)
        {
            throw new ArgumentException("DateTime value may not be before the epoch", "dateTime");
        }
        TimeSpan span = dateTime.Subtract(UnixEpoch);
        // Ticks are 100 ns units, so division by TicksPerMillisecond truncates. For example,
        // 1970-01-01 00:00:01.0005 gives 1000.
        return span.Ticks / TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// JavaTime格式时间转 .net时间
    /// </summary>
    /// <param name="unixMs"></param>
    /// <returns></returns>
    public static DateTime UnixMsToDateTime(long unixMs)
    {
        // This is the inverse of DateTimeToUnixMs: 1000 becomes 1970-01-01 00:00:01, with an
        // unspecified Kind. Negative values give dates before the epoch.
        return (new DateTime((unixMs * TimeSpan.TicksPerMillisecond) + UnixEpoch.Ticks));
    }

    /// <summary>
    /// 获取 ms 当前的时间总计
    /// </summary>
    /// <returns></returns>
    public static long CurrentUnixMs()
    {
        return DateTimeToUnixMs(DateTime.UtcNow);
    }

    /// <summary>
    /// dotnet时间转unix13位key
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public static long DateTimeToMs(DateTime dateTime)
    {
        if (dateTime.CompareTo(UnixEpoch) < 0)
        {
            throw new ArgumentException("DateTime value may not be before the epoch", "dateTime");
        }
        TimeSpan span = dateTime.Subtract(UnixEpoch);
        return span.Ticks / TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// JavaTime格式时间转 .net时间
    /// </summary>
    /// <param name="Ms"></param>
    /// <returns></returns>
    public static DateTime MsToDateTime(long Ms)
    {
        return (new DateTime((Ms * TimeSpan.TicksPerMillisecond) + UnixEpoch.Ticks));
    }

    /// <summary>
    /// 获取 毫秒 当前的时间总计
    /// </summary>
    /// <returns></returns>
    public static long CurrentMs()
    {
        // DateTime.Now is used here, so the result counts local wall-clock milliseconds and
        // differs from CurrentUnixMs by the UTC offset.
        return DateTimeToUnixMs(DateTime.Now);
    }

    /// <summary>
    /// java中 java.util.Date().getTime()对应的C#的方法.这种格式的时间没有包含时区信息  
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static System.DateTime JavaMsToDate(long time)
    {
        DateTime desDate = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        // The count is taken as milliseconds since the UTC epoch and the result is shifted into
        // the machine's local time zone.
        return desDate.Add(new TimeSpan(time * TimeSpan.TicksPerMillisecond)).ToLocalTime();//得到本地时间  
    }

    public static string ToDayAppraise = "todayappraise";
    public static string SignLoadDay = "signloadday";
    /// <summary>
    /// 是否是同一天
    /// </summary>
    /// <returns></returns>
    public static bool IsSameDay()
    {
        DateTime now = DateTime.Now;
        // The stored value is in seconds. If nothing has been saved yet, it reads 0, which maps to
        // the epoch and so never matches today's date.
        DateTime last = ConvertLongToDateTime((long)PlayerPrefs.GetFloat("lastDay",0));
        if (last.Date == now.Date)
        {
            return true;
        }
        return false;
    }

    private static System.DateTime ConvertLongToDateTime(long timeStamp)
    {
        DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros to the decimal text multiplies by 10,000,000, which turns seconds
        // into 100 ns ticks. For example, 10 becomes 100000000 ticks, which is 10 s.
        long longTime = long.Parse(timeStamp + "0000000"); // 比如你服务器时间戳是10(单位秒)，要进行10000000计算（单位100纳秒），不然会报错哦  
        TimeSpan toNow = new TimeSpan(longTime);
        return time.Add(toNow);
    }

    public static void ConvertDateTimeToLong(DateTime time)
    {
        Debug.Log("记录本次登录时间:" + time);
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Saves seconds elapsed since local midnight of 1970-01-01. IsSameDay reads the value back
        // from the same "lastDay" key.
        PlayerPrefs.SetFloat("lastDay", (float)(time-startTime).TotalSeconds);
    }

    /// <summary>
    /// 是否是同一天 提示信息使用
    /// </summary>
    public static bool IsSameDayTip(string tip)
    {
        DateTime now = DateTime.Now;
        // The key passed in as tip must match the key given to ConvertDateTimeToLongTip, or the
        // default 0 is read and the result is false.
        DateTime last = ConvertLongToDateTimeTip((long)PlayerPrefs.GetFloat(tip, 0));
        if (last.Date == now.Date)
        {
            return true;
        }
        return false;
    }

    private static System.DateTime ConvertLongToDateTimeTip(long timeStamp)
    {
        DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long longTime = long.Parse(timeStamp + "0000000"); // 比如你服务器时间戳是10(单位秒)，要进行10000000计算（单位100纳秒），不然会报错哦  
        TimeSpan toNow = new TimeSpan(longTime);
        return time.Add(toNow);
    }

    /// <summary>
    /// 不再提示 时间 
    /// </summary>
    /// <param name="tip"></param>
    public static void ConvertDateTimeToLongTip(string tip)
    {
        Debug.Log("记录不在提示时间:" + System.DateTime.Now);
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Always stores the current time under the caller's key. A later IsSameDayTip call with
        // the same key returns true until the local date changes.
        PlayerPrefs.SetFloat(tip, (float)(System.DateTime.Now - startTime).TotalSeconds);
    }
}
