/*
 * Loads the LevelInfoPO table into a list and returns the row keyed by the player's current level.
 */
using System.Collections.Generic;
using UnityEngine;

public class IdiomLevelManager : SingleBase<IdiomLevelManager>
{
	public List<LevelInfoPO> infos = new List<LevelInfoPO>();
	public void Init()
	{
		foreach (LevelInfoPO val in PropertyManager.GetDic<LevelInfoPO>().Values)
		{
			this.infos.Add(val);
		}
	}
	public LevelInfoPO CurLevelInfo()
	{
		LevelInfoPO info = PropertyManager.GetValue<LevelInfoPO>(UserDataManager.User.level);
		if (info == null)
		{
			// Used when the table has no row for the player's level, so play continues with a
			// random row from the list.
			info = this.infos[BXRandomUtil.Range(0, this.infos.Count - 1)];
		}
		return info;
	}
}
