using UnityEngine;

/// <summary>
/// 货币类型
/// </summary>
public enum CurrencyType
{
    /// <summary>
    /// Starts at 1. Count follows rank, so Count is 6.
    /// </summary>
    gold = 1,       //金币
    diamond,        //钻石
    strength,       //体力
    exp,            //经验
    rank,           //段位分
    Count,
}
