/*
 * Copies the OnlineInfoPO rows into a list and compares each row's onlineTime with the player's
 * accumulated online time and claimed reward ids from UserDataManager, to find which reward to
 * show and whether one is ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnlineRewardManager : SingleBase<OnlineRewardManager>
{
    public List<OnlineInfoPO> infos = new List<OnlineInfoPO>();
    public void Init()
    {
        foreach (OnlineInfoPO val in PropertyManager.GetDic<OnlineInfoPO>().Values)
        {
            this.infos.Add(val);
        }
    }
    /// <summary>
    /// Scans in list order and stops at the first row whose time is not yet reached. Example: times
    /// 60, 120, 300 and online 150 with 60 claimed returns the 120 row; with 120 also claimed it
    /// returns 300; if every row is reached and claimed it returns null.
    /// </summary>
    public OnlineInfoPO GetCurRewardInfo()
    {
        OnlineInfoPO claimable = null;
        OnlineInfoPO upcoming = null;
        int onlineTime = UserDataManager.OnlineRewardTime();
        for (int i = 0; i < this.infos.Count; i++)
        {
            OnlineInfoPO info = this.infos[i];
            if (info.onlineTime <= onlineTime)
            {
                if (!UserDataManager.IsGetOnlineReward(info.id))
                {
                    claimable = info;
                    break;
                }
            }
            else
            {
                upcoming = info;
                break;
            }
        }
        if (claimable != null)
        {
            return claimable;
        }
        return upcoming;
    }
    /// <summary>
    /// True when any reached reward is unclaimed; unlike GetCurRewardInfo it keeps scanning past
    /// rows that are not reached yet.
    /// </summary>
    public bool IsGetReward()
    {
        int onlineTime = UserDataManager.OnlineRewardTime();
        for (int i = 0; i < this.infos.Count; i++)
        {
            OnlineInfoPO info = this.infos[i];
            if (info.onlineTime <= onlineTime)
            {
                if (!UserDataManager.IsGetOnlineReward(info.id))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
