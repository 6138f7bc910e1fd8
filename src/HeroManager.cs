/*
 * Copies every HeroInfoPO row from PropertyManager into a list in Init; Init appends, so calling
 * it twice duplicates rows. Lookups then match against player progress stored in UserDataManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroManager : SingleBase<HeroManager>
{
    public List<HeroInfoPO> infos = new List<HeroInfoPO>();
    public void Init()
    {
        foreach (HeroInfoPO val in PropertyManager.GetDic<HeroInfoPO>().Values)
        {
            this.infos.Add(val);
        }
    }
    public HeroInfoPO CurHeroInfo()
    {
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].id == UserDataManager.LastHeroInfoId())
            {
                return this.infos[i];
            }
        }
        return null;
    }
    public HeroInfoPO UpHeroInfo()
    {
        for (int i = 0; i < this.infos.Count; i++)
        {
            // Picks the first hero, in list order, whose levelId is below the player's level and
            // that is not yet on the owned hero list.
            if (this.infos[i].levelId < UserDataManager.User.level && !UserDataManager.IsOverHeroList(this.infos[i].id))
            {
                return this.infos[i];
            }
        }
        return null;
    }
}
