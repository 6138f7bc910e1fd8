/*
 * Logging helpers for timing. DebugWaitTime reports how long it has been since a given tick value
 * and flags waits longer than 10 seconds. StartCacheTime and EndCacheTime share a static array of
 * 20 tick stamps, indexed by debugId, to measure elapsed time between calls.
 */
using UnityEngine;

public static class BXDebugUtil
{
    static long[] cacheTime = new long[20];

    /// <summary>
    /// 剧情卡死检测 
    /// </summary>
    /// <param name="log"></param>
    /// <param name="waitTime"></param>
    public static bool DebugWaitTime(string log, long waitTime)
    {
        // waitTime must be a DateTime.Now.Ticks value. The difference is converted to
        // milliseconds.
        Debug.Log(log + "-等待执行毫秒:" + (System.DateTime.Now.Ticks - waitTime) / System.TimeSpan.TicksPerMillisecond);
        // The limit is strictly greater than 10000 ms, so a wait of exactly 10 s still returns
        // false.
        if ((System.DateTime.Now.Ticks - waitTime) / System.TimeSpan.TicksPerMillisecond > 10000)//10秒则抛出异常
        {
            Debug.LogError(log + "-超过10秒");
            return true;
        }
        return false;
    }

    public static void StartCacheTime(int debugId = 0)
    {
        // Only ids 0 to 19 are recorded. Any other id is silently ignored.
        if (debugId < 0 || debugId > cacheTime.Length - 1)
        {
            return;
        }

        cacheTime[debugId] = System.DateTime.Now.Ticks;
    }

    public static void EndCacheTime(string debugStr,int debugId = 0)
    {
        if (debugId < 0 || debugId > cacheTime.Length - 1)
        {
            return;
        }
        Debug.Log(debugStr + "时间:" + (System.DateTime.Now.Ticks - cacheTime[debugId]) / System.TimeSpan.TicksPerMillisecond + "毫秒");
        // The slot is restarted after logging, so repeated EndCacheTime calls measure successive
        // laps. If StartCacheTime was never called, the first lap is measured from tick 0.
        cacheTime[debugId] = System.DateTime.Now.Ticks;
    }
}
