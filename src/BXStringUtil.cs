/*
 * String formatting and parsing helpers: time values shown as zero-padded minute, second, day,
 * hour and minute fields; grouped integers for money; '#'-separated lists parsed into typed
 * arrays; path segments; and simple text-markup and format checks.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class BXStringUtil
{
    public static string FormatTimeByMMSSMS(float time, string format)
    {
        // time is in seconds. For 125.5, minute is 2, second is 5 and the hundredths are 50,
        // giving "02", "05" and "50" for placeholders {0}, {1} and {2}.
        int minute = (int)(time/60);
        int second = (int)(time%60);
        // The fraction is truncated to hundredths, not rounded.
        int smsecond = (int)((time-(int)time)*100);
        return string.Format(format, minute < 10 ? "0" + minute : ("" + minute),
            second < 10 ? "0" + second : ("" + second),
            smsecond < 10 ? "0" + smsecond : ("" + smsecond));
    }

    public static string FormatTimeByMMSS(float time, string format)
    {
        int minute = (int)(time / 60);
        int second = (int)(time % 60);
        return string.Format(format, minute < 10 ? "0" + minute : ("" + minute),
            second < 10 ? "0" + second : ("" + second));
    }

    /// <summary>
    /// time is in seconds. For 90061, the fields are "01" days, "01" hours and "01" minutes.
    /// Leftover seconds are dropped, and days are not capped.
    /// </summary>
    public static void ForamtTimeByDDHHMM(long time, out string ddStr, out string hhStr, out string mmStr)
    {
        int oneDay = 86400;//86400

        long dd = time / oneDay;//1天86400
        long hh = (time % oneDay) / 3600;//一小时3600
        long mm = (time % 3600) / 60;//一分钟60秒

        ddStr = dd < 10 ? "0" + dd : ("" + dd);
        hhStr = hh < 10 ? "0" + hh : ("" + hh);
        mmStr = mm < 10 ? "0" + mm : ("" + mm);
    }

    /// <summary>
    /// 将具体数量按格式化的账单钱数 3600 -> 3,600 
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public static string ForamtMoneyInt(float money)
    {
        // N0 groups the thousands using the current culture's separator and rounds away the
        // fraction, so 3600.6 becomes "3,601".
        return string.Format("{0:N0}",money);
    }

    public static int[] JsonGetIntArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new int[0];
        }
        // Values are separated by '#'. Any entry that fails to parse becomes 0, so "1#x#3" gives
        // [1, 0, 3], and a trailing '#' adds a 0 at the end.
        string[] arrayString = str.Split('#');
        int[] intArray = new int[arrayString.Length];
        for (int i = 0; i < arrayString.Length; i++)
        {
            int intT = 0;
            int.TryParse(arrayString[i], out intT);
            intArray[i] = intT;
        }

        return intArray;
    }

    public static long[] JsonGetLongArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new long[0];
        }
        string[] arrayString = str.Split('#');
        long[] longArray = new long[arrayString.Length];
        for (int i = 0; i < arrayString.Length; i++)
        {
            long value = 0;
            long.TryParse(arrayString[i], out value);
            longArray[i] = value;
        }

        return longArray;
    }

    public static float[] JsonGetFloatArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new float[0];
        }
        string[] arrayString = str.Split('#');
        float[] floatArray = new float[arrayString.Length];
        for (int i = 0; i < arrayString.Length; i++)
        {
            float value = 0;
            // float.TryParse uses the current culture, so the decimal separator it expects depends
            // on the machine settings.
            float.TryParse(arrayString[i], out value);
            floatArray[i] = value;
        }

        return floatArray;
    }

    public static string[] JsonGetStrArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new string[0];
        }
        return str.Split('#');
    }


    public static string GetBoldStr(string str)
    {
        // The "[b]" prefix is only added when it is missing, so calling this twice does not add it
        // twice. A null str throws.
        if (!str.StartsWith("[b]"))
        {
            str = "[b]" + str;
        }
        return str;
    }

    public static string CreateGUID()
    {
        return Guid.NewGuid().ToString();
    }

    //路径按/分割，返回第一层目录名
    public static string GetBundleNameByPath(string path)
    {
        // A path needs at least one '/'. For example, "ui/panel/a.prefab" gives "ui", while
        // "a.prefab" logs an error and gives null.
        string[] pathArray = path.Split('/');
        if (pathArray.Length < 2)
        {
            Debug.LogError("Path split error : " + path);
            return null;
        }

        return pathArray[0];
    }

    public static string GetFileNameByPath(string path)
    {
        string[] pathArray = path.Split('/');
        if (pathArray.Length < 2)
        {
            Debug.LogError("Path split error : " + path);
            return null;
        }

        // Returns the last segment, so "ui/panel/a.prefab" gives "a.prefab". A trailing '/' gives
        // an empty string.
        return pathArray[pathArray.Length - 1];
    }

    public static string FormatGroup(string org,params string[] arr)
    {
        return string.Format(org,arr);
    }

    public static bool isCanFormatGroup(string org)
    {
        // Only checks for the first placeholder, {0}. Strings that use only {1} or later
        // placeholders report false.
        return org.Contains("{0}");
    }
}
