/*
 * Picks random indices by weight and random values in a range, with every draw reseeding
 * UnityEngine.Random first. The seed is either the one supplied or one from GetSeed, which
 * combines the clock with a counter that goes up on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class BXRandomUtil
{
    public static int randomSeedCount = 0;

    /// <summary>
    /// 根据概率获取一个物体 
    /// </summary>
    /// <param name="odds"></param>
    /// <returns></returns>
    public static int RandomPropIndex(int[] odds, int seed = 0)
    {
        // 0 means no seed was supplied, so one is generated.
        if (seed == 0)
        {
            seed = GetSeed();
        }

        float oddTotal = 0;//权重总数值

        for (int oddIndex = 0; oddIndex < odds.Length; oddIndex++)
        {
            oddTotal += odds[oddIndex];
        }
        // Draws a value in the range from 0 to the sum of the weights. For weights {1, 3}, the sum
        // is 4.
        float randValue = Range(0, oddTotal, seed);
        oddTotal = 0;
        for (int oddIndex = 0; oddIndex < odds.Length; oddIndex++)
        {
            oddTotal += odds[oddIndex];
            // The first index whose running total is greater than the draw wins. With {1, 3}, a
            // draw below 1 gives 0 and a draw from 1 up to 4 gives 1. Zero weights are never
            // chosen.
            if (randValue < oddTotal)
            {
                return oddIndex;
            }
        }
        // Reached when the list is empty or every weight is 0, because the draw in the range from
        // 0 to 0 is never less than a total of 0.
        return -1;//不应该出现的的返回数，错误才出现
    }

    /// <summary>
    /// Unlike the other overloads, seed has no default here. 0 still means a generated seed.
    /// </summary>
    public static int RandomPropIndex(List<float> odds, int seed)
    {
        if (seed == 0)
        {
            seed = GetSeed();
        }
        float oddTotal = 0;//权重总数值

        for (int oddIndex = 0; oddIndex < odds.Count; oddIndex++)
        {
            oddTotal += odds[oddIndex];
        }
        float randValue = Range(0, oddTotal, seed);
        oddTotal = 0;
        for (int oddIndex = 0; oddIndex < odds.Count; oddIndex++)
        {
            oddTotal += odds[oddIndex];
            if (randValue < oddTotal)
            {
                return oddIndex;
            }
        }
        return -1;//不应该出现的的返回数，错误才出现
    }

    public static int RandomPropIndex(List<float> odds)
    {
        return RandomPropIndex(odds, GetSeed());
    }

    public static int RandomPropIndex(List<int> odds, int seed = 0)
    {
        if (seed == 0)
        {
            seed = GetSeed();
        }
        float oddTotal = 0;//权重总数值

        for (int oddIndex = 0; oddIndex < odds.Count; oddIndex++)
        {
            oddTotal += odds[oddIndex];
        }
        float randValue = Range(0, oddTotal, seed);
        oddTotal = 0;
        for (int oddIndex = 0; oddIndex < odds.Count; oddIndex++)
        {
            oddTotal += odds[oddIndex];
            if (randValue < oddTotal)
            {
                return oddIndex;
            }
        }
        return -1;//不应该出现的的返回数，错误才出现
    }


    public static int GetSeed()
    {
        long ticks = System.DateTime.Now.Ticks;
        long max = 1000000000;
        long tmp_ticks = ticks % max;
        randomSeedCount++;
        // The remainder is below 1,000,000,000, so the cast to int keeps it. The counter makes two
        // calls within the same tick return different seeds.
        return ((int)tmp_ticks + randomSeedCount);
    }


    /// <summary>
    /// 浮点数随机范围 
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="seed"></param>
    /// <returns></returns>
    public static float Range(float min, float max,int seed)
    {
        // The global UnityEngine.Random state is reset on every call, which also changes the
        // sequence seen by any other code using it. The same seed always gives the same result.
        Random.InitState(seed);
        return Random.Range(min, max);
    }

    /// <summary>
    /// int随机范围 
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="seed"></param>
    /// <returns></returns>
    public static int Range(int min, int max, int seed)
    {
        Random.InitState(seed);
        return Random.Range(min, max);
    }

    public static float Range(float min, float max)
    {
        Random.InitState(GetSeed());
        return Random.Range(min, max);
    }

    public static int Range(int min, int max)
    {
        Random.InitState(GetSeed());
        return Random.Range(min, max);
    }
}
