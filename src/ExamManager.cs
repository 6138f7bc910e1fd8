/*
 * Keeps every exam config row in a list and works out which exam the player should see, from the
 * player's level and the passed-exam records in UserDataManager. Init has to run before the
 * queries; until then they see an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExamManager : SingleBase<ExamManager>
{
    public void Init()
    {
        // Rows are appended in the dictionary's enumeration order, which the queries treat as exam
        // order.
        foreach (ExamInfoPO po in PropertyManager.GetDic<ExamInfoPO>().Values)
        {
            infos.Add(po);
        }
    }

    public ExamInfoPO UpExamInfo()
    {
        for (int i = 0; i < infos.Count; i++)
        {
            // Returns the first exam in list order whose level is below the player's level and
            // which is not yet passed, or null if there is none.
            if (infos[i].levelId < UserDataManager.User.level&&!UserDataManager.IsOverExamList(infos[i].id))
            {//如果解锁到了考试的关卡，并且这个考试没有通过，则出现这个考试
                return infos[i];
            }
        }
        return null;
    }
    public ExamInfoPO NextExamInfo()
    {
        if (infos == null)
            return null;
        int index = 0;
        // Finds the exam after the last recorded one. If no id matches, index stays 0 and the
        // first exam is returned.
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i].id == UserDataManager.LastExamInfoId())
            {
                index = i;
                index++;
                break;
            }
        }

        if (index >= infos.Count)
            return null;
        return infos[index];
    }

    public int ForExamLevelNum()
    {
        ExamInfoPO po = NextExamInfo();
        if (po == null)
            return 0;
        // Counts levels up to and including the exam's level: levelId 10 with player level 7 gives
        // 4.
        return po.levelId - UserDataManager.User.level + 1;
    }

    public List<ExamInfoPO> infos = new List<ExamInfoPO>();
}
