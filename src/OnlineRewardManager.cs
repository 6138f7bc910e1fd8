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
    public OnlineInfoPO GetCurRewardInfo()
    {
        OnlineInfoPO onlineInfoPO = null;
        OnlineInfoPO onlineInfoPO2 = null;
        // Online time is compared against each row's onlineTime, so rows must be sorted by that
        // time ascending.
        int num = UserDataManager.OnlineRewardTime();
        for (int i = 0; i < this.infos.Count; i++)
        {
            OnlineInfoPO onlineInfoPO3 = this.infos[i];
            // Rows already reached but claimed are skipped; the first row not yet reached stops
            // the scan.
            if (onlineInfoPO3.onlineTime <= num)
            {
                if (!UserDataManager.IsGetOnlineReward(onlineInfoPO3.id))
                {
                    onlineInfoPO = onlineInfoPO3;
                    break;
                }
            }
            else
            {
                onlineInfoPO2 = onlineInfoPO3;
                break;
            }
        }
        // A claimable reward wins; otherwise the next upcoming one is returned, and null once all
        // are claimed.
        if (onlineInfoPO != null)
        {
            return onlineInfoPO;
        }
        return onlineInfoPO2;
    }
    /// <summary>
    /// True when any reached row is still unclaimed.
    /// </summary>
    public bool IsGetReward()
    {
        int num = UserDataManager.OnlineRewardTime();
        for (int i = 0; i < this.infos.Count; i++)
        {
            OnlineInfoPO onlineInfoPO = this.infos[i];
            if (onlineInfoPO.onlineTime <= num)
            {
                if (!UserDataManager.IsGetOnlineReward(onlineInfoPO.id))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
