/*
 * Holds the player's saved progress: user stats, currencies, online time and rewards, daily
 * sign-in, completed ids, chat, tutorial data and completed level pages. Init reads each record
 * from PlayerPrefs as JSON under the type name plus newEditionId, or makes a new one, then seeds
 * defaults, refreshes sign-in state and starts a once-per-second online counter. The User property
 * runs Init on first use; the other static members assume it already ran. Changes stay in memory
 * until a Save method writes that record back, though some record methods save at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using UnityEngine;

public class UserDataManager : SingleBase<UserDataManager>
{
    private UserData _userData;
    private Currency _currency;
    private OnlineReward _onlineReward;
    private LocalSign _localSign;
    private GameDataRecord _gameRecord;
    private ChatSaveData _chatSaveData;
    private TutorialSaveData _tutorialSaveData;
    private CompleteLevel _completeLevel;
    /// <summary>
    /// Appended to every PlayerPrefs key, so a different value makes every record read as new.
    /// </summary>
    private string newEditionId = "";

    public void Init()
    {
        // A set _userData means all records were already read, so a second call does nothing.
        if (_userData != null) return;
        _userData = DataRead<UserData>();
        _currency = DataRead<Currency>();
        _onlineReward = DataRead<OnlineReward>();
        _localSign = DataRead<LocalSign>();
        _gameRecord = DataRead<GameDataRecord>();
        _chatSaveData = DataRead<ChatSaveData>();
        _tutorialSaveData = DataRead<TutorialSaveData>();
        // GameRecord and RecordSign work on records read above, so they must follow the reads.
        GameRecord();
        RecordSign();
        _completeLevel = this.DataRead<CompleteLevel>();

        // page always starts at 0, whatever was saved.
        _userData.page = 0;
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(OnlineTimeUpdate());
    }
    

    private void GameRecord()
    {
        // An empty list gets id 1, so LastHeroInfoId and LastHouseInfoId return 1 rather than 0 on
        // a new save.
        if (_gameRecord.HeroIds.Count <= 0)
        {
            _gameRecord.HeroIds.Add(1);
        }

        if (_gameRecord.HouseIds.Count <= 0)
        {
            _gameRecord.HouseIds.Add(1);
        }

        SaveGameDataRecord();
    }

    private void RecordSign()
    {
        if (_localSign.SignData.Count <= 0)
        {
            // One entry per SignInfoPO row, with days numbered from 1: seven rows give days 1 to
            // 7. Rows are built only when the list is empty.
            var dic = PropertyManager.GetDic<SignInfoPO>();
            for (int i = 1; i <= dic.Count; i++)
            {
                LocalSignData data = new LocalSignData();
                data.day = i;
                data.canget = false;
                data.isalreadyget = false;
                _localSign.SignData.Add(data);
            }
        }
        
        // On the first load of a new day _loadDay grows by one and each day up to it becomes
        // claimable: with _loadDay 3, days 1 to 3 have canget set.
        if (!BXDateUtil.IsSameDayTip(BXDateUtil.SignLoadDay))
        {
            _localSign._loadDay++;
            for (int i = 0; i < _localSign.SignData.Count; i++)
            {
                _localSign.SignData[i].canget = _localSign._loadDay >= _localSign.SignData[i].day;
            }
        }
        
        BXDateUtil.ConvertDateTimeToLongTip(BXDateUtil.SignLoadDay);
        SaveSign();
    }

    private IEnumerator OnlineTimeUpdate()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 pauses the count; the seconds are
        // written only by SaveOnlineReward or SaveAllData.
        while (_onlineReward != null)
        {
            _onlineReward.OnlineSecondTime++;
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void EveryDayOnce()
    {
    }
    /// <summary>
    /// 用户数据
    /// </summary>
    public static UserData User
    {
        get
        {
            // First access reads every record, so callers need not run Init themselves.
            if (Instance()._userData == null)
                Instance().Init();
            return Instance()._userData;
        }
    }

    /// <summary>
    /// 获取基础收益值
    /// </summary>
    /// <returns></returns>
    public static int GetBaseEarnigs()
    {
        // The cast truncates toward zero: 45.8 becomes 45.
        return (int)GetEarnigs(UserDataManager.User.earningsLevel);
    }

    /// <summary>
    /// 获取基础收益值
    /// </summary>
    /// <returns></returns>
    public static float GetEarnigs(int level)
    {
        // Computes A * (level - 1)^B + C; with A 10, B 2 and C 5, level 3 gives 10 * 4 + 5 = 45.
        return ConstantsInfoStatic.OfflineAwardA * Mathf.Pow(level - 1, ConstantsInfoStatic.OfflineAwardB) + ConstantsInfoStatic.OfflineAwardC;
    }

    /// <summary>
    /// 获取收益升级花费
    /// </summary>
    /// <returns></returns>
    public static int GetUpgreadEarnigsCost()
    {
        var level = User.earningsLevel;
        // Uses the level itself, not level - 1: with A 100, B 1.5 and C 0, level 4 costs 100 * 8 =
        // 800.
        return (int)(ConstantsInfoStatic.OfflineAwardGoldA * Mathf.Pow(level,ConstantsInfoStatic.OfflineAwardGoldB) + ConstantsInfoStatic.OfflineAwardGoldC);
    }

    public void CompleteLevelPage(int level, int page)
    {
        HashSet<int> listPage;
        // The page set for a level is created on its first page; saving happens only when the page
        // is new, so repeats write nothing.
        if (!_completeLevel.data.TryGetValue(level, out listPage))
        {
            listPage = new HashSet<int>();
            _completeLevel.data.Add(level, listPage);
        }
        if (!listPage.Contains(page))
        {
            listPage.Add(page);
            this.DataSave<CompleteLevel>(this._completeLevel);
        }
    }
    public bool isCompleteLevelPage(int level, int page)
    {
        HashSet<int> listPage;
        if (!_completeLevel.data.TryGetValue(level, out listPage))
        {
            return false;
        }
        if (!listPage.Contains(page))
        {
            return false;
        }
        return true;
    }

    public static void AddCurrency(int type, int value)
    {
        AddCurrency((CurrencyType)type, value);
    }
    public static void AddCurrency( CurrencyType type, int value)
    {
        int index = (int)type;
        // There is no range check here, unlike GetCurrency, so an index past the array throws;
        // nothing is saved until SaveCurrency.
        Instance()._currency.value[index] += value;
        // 派发消息
        NotificationCenter.DefaultCenter().PostNotification(NotifName.UI_UPDATE_CURRENCY);
    }

    public static int GetCurrency(CurrencyType type)
    {
        int index = (int) type;
        // An out-of-range type logs an error and gives 0 instead of throwing.
        if (Instance()._currency.value.Length > index)
        {
            return Instance()._currency.value[index];
        }
        else
        {
            Debug.LogError("Currency Out of Index!");
        }

        return 0;
    }

    public static void SubCurrency(CurrencyType type, int value)
    {
        int index = (int)type;
        Instance()._currency.value[index] -= value;
        // 派发消息
        NotificationCenter.DefaultCenter().PostNotification(NotifName.UI_UPDATE_CURRENCY);
    }

    public static void SubCurrency(int type, int value)
    {
        SubCurrency((CurrencyType)type, value);
    }

    public static bool TrySubCurrency(CurrencyType type, int value, bool real = true)
    {
        // The balance may reach zero but not go below it: with 50 held, a cost of 50 passes and 51
        // fails. With real false it only checks and leaves the balance alone.
        if (GetCurrency(type) - value >= 0)
        {
            if (real)
            {
                SubCurrency(type, value);
            }

            return true;
        }
        return false;
    }

    public static bool TrySubCurrency(int type, int value, bool real = true)
    {
        return TrySubCurrency((CurrencyType)type, value, real);
    }

    public void ResetCurrency(CurrencyType type)
    {
        int index = (int)type;
        // Neither posts UI_UPDATE_CURRENCY nor saves.
        _currency.value[index] = 0;
    }

    /// <summary>
    /// 记录题目
    /// </summary>
    public static void RecordExamId(int id)
    {
        // Without Init nothing is recorded or saved.
        if (Instance()._gameRecord == null)
            return;

        // A repeated id is not added again, so the list keeps first-completion order and its last
        // element is the newest new id; the record is saved either way.
        if(!Instance()._gameRecord.ExamIds.Contains(id))
            Instance()._gameRecord.ExamIds.Add(id);
        // 保存
        SaveGameDataRecord();
    }

    /// <summary>
    /// 判断玩家是否已经完成了题目
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsOverExamList(int id)
    {
        // With no record every id counts as done.
        if (Instance()._gameRecord == null)
            return true;
        
        return Instance()._gameRecord.ExamIds.Contains(id);
    }
    /// <summary>
    /// 获取玩家最近完成的题目
    /// </summary>
    /// <returns></returns>
    public static int LastExamInfoId()
    {
        // 0 means no exam id recorded yet.
        if (Instance()._gameRecord == null || Instance()._gameRecord.ExamIds.Count <= 0)
            return 0;
        return Instance()._gameRecord.ExamIds[Instance()._gameRecord.ExamIds.Count - 1];
    }

    /// <summary>
    /// 记录已经完成的勇者数据
    /// </summary>
    public static void RecordHeroId(int id)
    {
        if (Instance()._gameRecord == null)
            return;
        
        if(!Instance()._gameRecord.HeroIds.Contains(id))
            Instance()._gameRecord.HeroIds.Add(id);
        // 保存
        SaveGameDataRecord();
    }

    /// <summary>
    /// 判断玩家是否已经完成了勇者
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsOverHeroList(int id)
    {
        if (Instance()._gameRecord == null)
            return true;
        return Instance()._gameRecord.HeroIds.Contains(id);
    }

    /// <summary>
    /// 获取玩家最近完成的勇者
    /// </summary>
    /// <returns></returns>
    public static int LastHeroInfoId()
    {
        if (Instance()._gameRecord == null
            || Instance()._gameRecord.HeroIds.Count <= 0)
            return 0;
        return Instance()._gameRecord.HeroIds[Instance()._gameRecord.HeroIds.Count - 1];
    }

    /// <summary>
    /// 记录已经完成的英灵数据
    /// </summary>
    public static void RecordHouseId(int id)
    {
        if (Instance()._gameRecord == null)
            return;
        
        if(!Instance()._gameRecord.HouseIds.Contains(id))
            Instance()._gameRecord.HouseIds.Add(id);
        // 保存
        SaveGameDataRecord();
    }
    
    /// <summary>
    /// 判断玩家是否已经完成了英灵
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsOverHouseList(int id)
    {
        if (Instance()._gameRecord == null)
            return true;
        return Instance()._gameRecord.HouseIds.Contains(id);
    }

    /// <summary>
    /// 获取玩家最近完成的英灵
    /// </summary>
    /// <returns></returns>
    public static int LastHouseInfoId()
    {
        if (Instance()._gameRecord == null
            || Instance()._gameRecord.HouseIds.Count <= 0)
            return 0;
        return Instance()._gameRecord.HouseIds[Instance()._gameRecord.HouseIds.Count - 1];
    }

    /// <summary>
    /// 记录已经完成的老师数据
    /// </summary>
    public static void RecordTeacherId(int id)
    {
        if (Instance()._gameRecord == null)
            return;
        
        // TeacherIds gets no default entry in GameRecord, so LastTeacherInfoId stays 0 until the
        // first id is recorded here.
        if(!Instance()._gameRecord.TeacherIds.Contains(id))
            Instance()._gameRecord.TeacherIds.Add(id);
        // 保存
        SaveGameDataRecord();
    }
    /// <summary>
    /// 判断玩家是否已经完成了老师
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsOverTeacherList(int id)
    {
        if (Instance()._gameRecord == null)
            return true;
        
        return Instance()._gameRecord.TeacherIds.Contains(id);
    }
    
    /// <summary>
    /// 获取玩家最近完成的老师
    /// </summary>
    /// <returns></returns>
    public static int LastTeacherInfoId()
    {
        if (Instance()._gameRecord == null
            || Instance()._gameRecord.TeacherIds.Count <= 0)
            return 0;
        return Instance()._gameRecord.TeacherIds[Instance()._gameRecord.TeacherIds.Count - 1];
    }

    
    public static void RecordOnlineReward(int id)
    {
        if (Instance()._onlineReward == null)
            return;

        // Unlike the other record methods this does not save; the change is written by
        // SaveOnlineReward or SaveAllData.
        if (!Instance()._onlineReward.RewardIds.Contains(id))
            Instance()._onlineReward.RewardIds.Add(id);
    }

    public static bool IsGetOnlineReward(int id)
    {
        // With no record every reward counts as collected.
        if (Instance()._onlineReward == null)
            return true;
        return Instance()._onlineReward.RewardIds.Contains(id);
    }

    /// <summary>
    /// 在线时长
    /// </summary>
    /// <returns></returns>
    public static int OnlineRewardTime()
    {
        if(Instance()._onlineReward == null)
            return 0;
        return Instance()._onlineReward.OnlineSecondTime;
    }

    /// <summary>
    /// 获取个人签到数据
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static LocalSignData GetSignData(int day)
    {
        if (Instance()._localSign == null)
            return null;
        
        // Searches by day number, not by index.
        for (int i = 0; i < Instance()._localSign.SignData.Count; i++)
        {
            if (Instance()._localSign.SignData[i].day == day)
            {
                return Instance()._localSign.SignData[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 判断签到窗口是否需要打开
    /// </summary>
    /// <returns></returns>
    public static bool CanSignWindowAutoShow()
    {
        if (Instance()._localSign == null)
            return false;

        for (int i = 0; i < Instance()._localSign.SignData.Count; i++)
        {
            // True when some day is claimable but not yet claimed; SignBulb applies the same test.
            if (Instance()._localSign.SignData[i].canget && !Instance()._localSign.SignData[i].isalreadyget)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断签到窗口是否需要打开
    /// </summary>
    /// <returns></returns>
    public static bool CanSignWindowNoAward()
    {
        if (Instance()._localSign == null)
            return false;

        for (int i = 0; i < Instance()._localSign.SignData.Count; i++)
        {
            // True while any day is unclaimed, claimable or not.
            if (!Instance()._localSign.SignData[i].isalreadyget)
            {
                return true;
            }
        }
        return false;
    }


    public static bool SignBulb()
    {
        if (Instance()._localSign == null)
            return false;
        
        for (int i = 0; i < Instance()._localSign.SignData.Count; i++)
        {
            if (Instance()._localSign.SignData[i].canget && 
                !Instance()._localSign.SignData[i].isalreadyget)
            {
                return true;
            }
        }
        
        return false;
    }
    /// <summary>
    /// 领取签到奖励
    /// </summary>
    /// <param name="day"></param>
    /// <param name="callBack"></param>
    public static void GetAward(int day, System.Action<int, string, bool> callBack)
    {
        // Each entry whose day matches calls callBack once: a claimable, unclaimed day is marked
        // claimed and reports true, the other cases report false. An unknown day gives no
        // callback, but the sign record is saved in every case.
        for (int i = 0; i < Instance()._localSign.SignData.Count; i++)
        {
            if (Instance()._localSign.SignData[i].day == day)
            {
                if (Instance()._localSign.SignData[i].canget)
                {
                    if (!Instance()._localSign.SignData[i].isalreadyget)
                    {
                        Instance()._localSign.SignData[i].isalreadyget = true;
                        if (callBack != null) callBack(day, "签到成功", true);
                    }
                    else
                    {
                        if (callBack != null) callBack(day, "已近签到过", false);
                    }
                }
                else
                {
                    if (callBack != null) callBack(day, "登录时间不够", false);
                }
            }
        }
        SaveSign();
    }

    public static ChatSaveData GetChatData()
    {
        return Instance()._chatSaveData;
    }

    public static TutorialSaveData GetTutorialData()
    {
        return Instance()._tutorialSaveData;
    }

    public static void SaveAllData()
    {
        // Sign, tutorial and completed-level records are not written here; they have their own
        // save calls.
        SaveUser();
        SaveCurrency();
        SaveOnlineReward();
        SaveGameDataRecord();
        SaveChat();
    }
    public static void SaveCurrency()
    {
        Instance().DataSave(Instance()._currency);
    }

    public static void SaveOnlineReward()
    {
        Instance().DataSave(Instance()._onlineReward);
        // Once collected ids reach the count of OnlineRewardManager infos, the in-memory time and
        // ids are reset after saving, so the reset reaches PlayerPrefs only on the next save.
        if (Instance()._onlineReward.RewardIds.Count >= SingleBase<OnlineRewardManager>.Instance().infos.Count)
        {
            Instance()._onlineReward.Clear();
        }
    }

    public static void SaveGameDataRecord()
    {
        Instance().DataSave(Instance()._gameRecord);
    }

    public static void SaveSign()
    {
        Instance().DataSave(Instance()._localSign);
    }

    public static void SaveUser()
    {
        Instance().DataSave(Instance()._userData);
    }

    public static void SaveChat()
    {
        Instance().DataSave(Instance()._chatSaveData);
    }
    public static void SaveTutorial()
    {
        Instance().DataSave(Instance()._tutorialSaveData);
    }
    // 数据读取 也只是读取一次
    private T DataRead<T>() where T : new()
    {
        // DataSave builds the same key from the type's full name, so each type has exactly one
        // stored record.
        string textTitle = typeof(T).ToString() + newEditionId;
        if (PlayerPrefs.HasKey(textTitle))
        {
            // Stored JSON that does not match the type makes the serializer throw; no new object
            // is returned then.
            return JsonToObject<T>(PlayerPrefs.GetString(textTitle));
        }
        return new T();
    }

    // 数据保存
    private void DataSave<T>(T t)
    {
        string textJson = ObjectToJSON(t);
        PlayerPrefs.SetString(typeof(T).ToString() + newEditionId, textJson);
    }

    public static T JsonToObject<T>(string jsonText)
    {
        //生成json序列化器
        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
        //生成内存映射流 （一定使用的是utf8编码）
        MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonText));
        //返回从json串反序列化得出的数据（注意应转换为目标类型）
        T jsonObject = (T)ser.ReadObject(stream);
        stream.Dispose();
        return jsonObject;
    }
    
    public static string ObjectToJSON<T>(T obj)
    {
        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));

        string json = string.Empty;
        using (MemoryStream stream = new MemoryStream())
        {
            ser.WriteObject(stream, obj);
            // Rewinds so the reader starts at the JSON just written.
            stream.Seek(0, SeekOrigin.Begin);
            using (StreamReader sr = new StreamReader(stream))
            {
                json = sr.ReadToEnd();
            }
        }

        return json;
    }
}

public class UserData
{
    public int page;
    /// <summary>
    /// 今日红包领取的次数
    /// </summary>
    public int levelRedpacketCount;
    public int atkLevel = 1;
    public int earningsLevel = 1;
    public int level = 1;
    public List<int> achievements = new List<int>();
    public List<int> tutorialDatas = new List<int>();
    public int gameTipCount = 3;
    public bool isOpenComment = false;
}

public class CompleteLevel 
{
    /// <summary>
    /// Maps a level to its completed pages, filled through CompleteLevelPage.
    /// </summary>
    public Dictionary<int, HashSet<int>> data = new Dictionary<int, HashSet<int>>();
}

/// <summary>
/// The array length is CurrencyType.Count, so each CurrencyType value below Count indexes one slot.
/// </summary>
public class Currency
{
    /// <summary>
    /// 货币值队列 实际可以扩展
    /// </summary>
    public int[] value = new int[(int)CurrencyType.Count];
}

public class OnlineReward
{
    /// <summary>
    /// 在线时间
    /// </summary>
    public int OnlineSecondTime;

    /// <summary>
    /// Resets both the seconds and the collected ids; SaveOnlineReward calls it once every reward
    /// is collected.
    /// </summary>
    public void Clear()
    {
        OnlineSecondTime = 0;
        RewardIds.Clear();
    }
    
    /// <summary>
    /// 已经领取的登录奖励列表
    /// </summary>
    public List<int> RewardIds = new List<int>();
}

public class GameDataRecord
{
    /// <summary>
    /// 已完成的题目ID列表
    /// </summary>
    public List<int> ExamIds = new List<int>();
    /// <summary>
    /// 已经完成的勇者信息列表
    /// </summary>
    public List<int> HeroIds = new List<int>();
    /// <summary>
    /// 已经完成的英灵信息列表
    /// </summary>
    public List<int> HouseIds = new List<int>();
    /// <summary>
    /// 已经完成的老师信息列表
    /// </summary>
    public List<int> TeacherIds = new List<int>();
}

/// <summary>
/// 本地签到数据
/// </summary>
public class LocalSign
{
    /// <summary>
    /// 加载的时间 从签到开始到现在为止几天了，这里取每天的0点作为计算方式
    /// </summary>
    public int _loadDay;
    /// <summary>
    /// 第几次签到
    /// </summary>
    public int _signDay;

    /// <summary>
    /// Built by RecordSign with one entry per configured day.
    /// </summary>
    public List<LocalSignData> SignData = new List<LocalSignData>();
}

/// <summary>
/// 本地签到数据
/// </summary>
public class LocalSignData
{
    /// <summary>
    /// Starts at 1 and is compared with _loadDay to set canget.
    /// </summary>
    public int day;
    public bool canget;
    /// <summary>
    /// Set only by GetAward, and only for a day that is already claimable.
    /// </summary>
    public bool isalreadyget;
}

/// <summary>
/// 新手引导存档数据
/// </summary>
public class TutorialSaveData
{
    public int level;
    public float money;
}
