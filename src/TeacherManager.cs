/*
 * Copies every TeacherInfoPO row from PropertyManager into a list and answers progress questions
 * against UserDataManager. It finds the current teacher by its stored id, the first unlocked
 * teacher not yet recorded, every teacher already recorded, the teacher after the current one, and
 * the levels left until that next teacher. Init appends, so calling it twice duplicates rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeacherManager: SingleBase<TeacherManager>
{
    public List<TeacherInfoPO> infos = new List<TeacherInfoPO>();
    public void Init()
    {
        foreach (TeacherInfoPO val in PropertyManager.GetDic<TeacherInfoPO>().Values)
        {
            this.infos.Add(val);
        }
    }

    public TeacherInfoPO CurTeacherInfo()
    {
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].id == UserDataManager.LastTeacherInfoId())
            {
                return this.infos[i];
            }
        }
        return null;
    }
    public TeacherInfoPO UpTeacherInfo()
    {
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].levelId < UserDataManager.User.level && !UserDataManager.IsOverTeacherList(this.infos[i].id))
            {
                return this.infos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns a new list, in table order, of every teacher whose id is on the owned teacher list;
    /// it is empty when none are.
    /// </summary>
    public List<TeacherInfoPO> HaveTeacherInfos()
    {
        var haveList = new List<TeacherInfoPO>();
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (UserDataManager.IsOverTeacherList(this.infos[i].id))
            {
                haveList.Add(this.infos[i]);
            }
        }
        return haveList;
    }
    /// <summary>
    /// If the stored teacher id matches no row, nextIndex stays 0 and the first teacher is
    /// returned; a match on the last row returns null.
    /// </summary>
    public TeacherInfoPO NextTeacherInfo()
    {
        if (infos == null)
        {
            return null;
        }
        int nextIndex = 0;
        for (int i = 0; i < this.infos.Count; i++)
        {
            if (this.infos[i].id == UserDataManager.LastTeacherInfoId())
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
    /// Example: next teacher levelId 12 and player level 12 give 1; with no next teacher the result
    /// is 0.
    /// </summary>
    public int ForTeacherLevelNum()
    {
        var nextTeacherInfo = NextTeacherInfo();
        if (nextTeacherInfo == null)
        {
            return 0;
        }
        return nextTeacherInfo.levelId - UserDataManager.User.level + 1;
    }
}
