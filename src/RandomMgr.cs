/*
 * Static random helpers built on UnityEngine.Random: integers with both bounds inclusive, a value
 * from one range chosen out of several pairs, floats rounded down to a decimal precision, a
 * probability test, and weighted index picks with or without repeats. The private constructor
 * leaves only the static members usable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomMgr
{
    private RandomMgr()
    {
    }

    ///////////// 整型 /////////////

    public static int RandomInt(int min, int max)
    {
        // Range with int arguments excludes its max, so the +1 makes max reachable: RandomInt(1,
        // 3) yields 1, 2 or 3.
        return UnityEngine.Random.Range(min, max + 1);
    }

    /// <summary>
    /// Arguments are min/max pairs, and one pair is chosen uniformly. For (1,3,10,20) it picks pair
    /// 0 or pair 1, then a value inside it; an odd count logs an error and returns 0.
    /// </summary>
    public static int RandomInt(params int[] val)
    {
        int len = val.Length;
        if (len % 2 != 0)
        {
            Debug.LogError("随机范围个数错误！");
            return 0;
        }

        if (len == 2)
        {
            return RandomInt(val[0], val[1]);
        }

        int idx = UnityEngine.Random.Range(0, len / 2);
        return RandomInt(val[idx * 2], val[idx * 2 + 1]);
    }
    /////////////    END   /////////////
    ///////////////////////////////////
    ///////////////////////////////////
    ///////////// 浮点型 /////////////
    public static float RandomFloat(float min, float max, int precision = 2)
    {
        // Example with precision 2: num is 100, so min 0.5 and max 1.2 become 50 and 120, and the
        // result is (50 + floor(71 * r)) / 100.
        int num = (int)Mathf.Pow(10, precision);

        int min_int = Mathf.FloorToInt(min * num);
        int max_int = Mathf.FloorToInt(max * num);

        int random_int = min_int + Mathf.FloorToInt((max_int - min_int + 1) * UnityEngine.Random.Range(0f, 1f));

        return (float)random_int / num;
    }

    public static float RandomFloat(float[] val, int precision = 2)
    {
        int len = val.Length;
        if (len % 2 != 0)
        {
            Debug.LogError("随机范围个数错误！");
            return 0f;
        }

        if (len == 2)
        {
            return RandomFloat(val[0], val[1], precision);
        }

        int idx = UnityEngine.Random.Range(0, len / 2);
        return RandomFloat(val[idx * 2], val[idx * 2 + 1], precision);
    }

    /// <summary>
    /// Values of 0 or less always give false and values of 1 or more always give true, without
    /// drawing a random number.
    /// </summary>
    public static bool Probably(float pro)
    {
        if (pro <= 0)
        {
            return false;
        }

        if (pro >= 1)
        {
            return true;
        }

        float rnd = UnityEngine.Random.Range(0f, 1f);
        return rnd <= pro;
    }

    /// <summary>
    /// Divides each weight by the total in place, so the caller's array is changed as well as
    /// returned.
    /// </summary>
    private static float[] NormalizeProps(float[] pros)
    {
        float sum = 0;
        foreach (float p in pros)
        {
            sum = sum + p;
        }

        for (int i = 0; i < pros.Length; i++)
        {
            pros[i] = pros[i] / sum;
        }

        return pros;
    }

    /// <summary>
    /// Walks the cumulative weights and returns the first index whose running total reaches rnd;
    /// zero-weight entries are skipped. Example: {1,1,2} becomes {0.25,0.25,0.5}, and rnd 0.4 gives
    /// index 1. If no index matches, it returns the last one.
    /// </summary>
    public static int GetOneByPros(float[] pros, bool normalize = true, int precision = 2)
    {
        if (normalize)
        {
            pros = NormalizeProps(pros);
        }

        float rnd = RandomFloat(0, 1, precision);
        float tmpSum = 0;
        for (int j = 0; j < pros.Length; j++)
        {
            tmpSum = tmpSum + pros[j];
            if (rnd <= tmpSum && pros[j] > 0)
            {
                return j;
            }
        }

        return pros.Length - 1;
    }

    /// <summary>
    /// Without repeat, each chosen weight is set to 0 and the rest are renormalised on the next
    /// draw, so no index comes back twice; asking for more than the array length returns an empty
    /// array. Both modes change the caller's array.
    /// </summary>
    public static int[] GetByPros(float[] pros, int resNum = 1, bool repeat = false, int precision = 2)
    {
        List<int> result = new List<int>();
        if (resNum > pros.Length && !repeat)
        {
            return result.ToArray();
        }

        if (repeat)
        {
            pros = NormalizeProps(pros);
        }
        
        int resIdx = 0;
        for (int i = 0; i < resNum; i++)
        {
            if (repeat)
            {
                resIdx = GetOneByPros(pros, false, precision);
            }
            else
            {
                resIdx = GetOneByPros(pros, true, precision);
                pros[resIdx] = 0;
            }
            
            result.Add(resIdx);
        }

        return result.ToArray();
    }
    /////////////    END   /////////////
}
