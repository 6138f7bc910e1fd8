/*
 * Copies every HouseInfoPO row from PropertyManager into a list, in the order the dictionary
 * yields them. It then finds the player's current house by its stored id, the first unlocked house
 * that is not yet recorded, the house after the current one, and how many levels remain until that
 * next house.
 */
using System.Collections.Generic;
using UnityEngine;

public class HouseManager : SingleBase<HouseManager>
{
    public List<HouseInfoPO> infos = new List<HouseInfoPO>();
    public void Init()
    {
        foreach (HouseInfoPO val in PropertyManager.GetDic<HouseInfoPO>().Values)
        {
            this.infos.Add(val);
        }
    }
    public HouseInfoPO CurHouseInfo()
    {
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].id == UserDataManager.LastHouseInfoId())
            {
                return this.infos[i];
            }
        }
        return null;
    }
    public HouseInfoPO UpHouseInfo()
    {
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].levelId < UserDataManager.User.level && !UserDataManager.IsOverHouseList(this.infos[i].id))
            {
                return this.infos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// If the stored house id matches no row, nextIndex stays 0 and the first house is returned; a
    /// match on the last row returns null.
    /// </summary>
    public HouseInfoPO NextHouseInfo()
    {
        if (infos == null)
        {
            return null;
        }
        int nextIndex = 0;
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].id == UserDataManager.LastHouseInfoId())
            {
                nextIndex = i;
                ++nextIndex;
                break;
            }
        }

        if (nextIndex >= infos.Count)
        {
            return null;
        }

        return this.infos[nextIndex];
    }
    /// <summary>
    /// Example: next house levelId 10 and player level 7 give 10 - 7 + 1 = 4; with no next house
    /// the result is 0.
    /// </summary>
    public int ForHouseLevelNum()
    {
        var nextHouseInfo = NextHouseInfo();
        if (nextHouseInfo == null)
        {
            return 0;
        }
        return nextHouseInfo.levelId - UserDataManager.User.level + 1;
    }

}
