/*
 * Keeps the player's red packet state: the cash balance mirrored from TeldanexRedPacketManager,
 * daily click counters, completed level pages and a container count. The last three are persisted
 * to PlayerPrefs as JSON. Init must run first: it creates the balance holder, loads the saved
 * records and starts a coroutine that copies the server amount once a user exists. After that, a
 * notification and UpdateMoney keep the balance current. Other methods open red packets through
 * the server manager and show popups by passing positional ArrayList arguments to FUIPopupManager.
 * One-shot flags limit automatic popups to once per day or once per session.
 */
using MelbeTroFrame;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using DG.Tweening;
using UnityEngine;
public class RedPackManager : SingleBase<RedPackManager>
{
    //游戏红包出现的类型
    public enum GameRedPacket
    {
        family = 1,
        world = 2,
        kinGroup = 3,
        newPeople = 4,
        level = 5,
    };

    /// <summary>
    /// Balance holder created in Init. It is null until then, so Data and the money getters need
    /// Init to have run.
    /// </summary>
    private RedPacketData _data;
    public static RedPacketData Data
    {
        // Static shortcut through the singleton, so callers can read the balance without holding
        // the instance.
        get { return RedPackManager.Instance()._data; }
    }
    private RedClickBtnData _clickBtnData;
    /// <summary>
    /// Queue of pending auto-opens. Only its count matters: each entry becomes one red packet popup
    /// in CheckAutoOpenKillRedPacket.
    /// </summary>
    private List<int> flyAutoOpen = new List<int>();
    //标记首次玩的玩家提示框不冲突，并且等待一个红包弹窗
    public static bool isNewPeopleWindowProcess = false;
    public const string NOTIF_REFRESH_CONTAINER = "NOTIF_REFRESH_CONTAINER";//刷新首次奖励红包盒子
    public void Init()
    {
        this._data = new RedPacketData();
        // Polls until the server user is available and then seeds allMoney. Reads of Data before
        // that see 0.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CheckLoginRedService());
        // Keeps allMoney in step whenever this notification is posted.
        NotificationCenter.DefaultCenter().AddObserver(
                this,
                this.NotifRefreshUser,
                "redpack_NOTIF_REFRESH_USER");



        // Each record loads from the PlayerPrefs key named after its type, or starts empty when
        // nothing was saved.
        _containerData = DataRead<GameRedContainerData>();
        _redContainerCount = _containerData.redContainerCount;
        _redCompleteLevel = DataRead<RedCompleteLevel>();
        _clickBtnData = DataRead<RedClickBtnData>();
    }

    public void EveryDayOnce()
    {
        // Re-arms the once-a-day activity popup. The flag starts false, so IsPopupActivity returns
        // false until this has run.
        _isPopupActivityInf = true;
        _clickBtnData.clickNum = 0;
        _clickBtnData.awardNum = 0;
        _clickBtnData.curclickNum = 0;
        // The daily reset zeroes all three click counters and persists them at once.
        DataSave<RedClickBtnData>(_clickBtnData);
    }

    /**
     * 打卡昨日金额
     * 
     */
    public int CanYesterdayBankMoney()
    {
        int canMony = 0;
        // Any missing link in the chain down to the bank dictionary yields 0 instead of throwing.
        if(TeldanexRedPacketManager.Instance!=null && TeldanexRedPacketManager.Instance.User !=null &&
            TeldanexRedPacketManager.Instance.User.clockin !=null &&
            TeldanexRedPacketManager.Instance.User.clockin.bank!=null)
        {
            DateTime yesterDay = TeldanexManager.Instance.GetYesterdayTime();
            // The bank dictionary is keyed by year-month-day strings; this key is built from
            // TeldanexManager's yesterday time.
            string currentDate = yesterDay.ToString("yyyy-MM-dd");


            string canMyString = "0";
            if (TeldanexRedPacketManager.Instance.User.clockin.bank.TryGetValue(currentDate, out canMyString))
            {
                // A stored value that is not an integer makes int.Parse throw. A missing key
                // leaves the result at 0.
                canMony = int.Parse(canMyString);
            }
            
        }
        return canMony;
    }

    public int GetBankMoney()
    {
        int canMony = 0;
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.clockin != null &&
            TeldanexRedPacketManager.Instance.User.clockin.bank != null)
        {
            // Same lookup as CanYesterdayBankMoney, but keyed by the current date from
            // GetServiceTime.
            DateTime today = TeldanexManager.Instance.GetServiceTime();
            string currentDate = today.ToString("yyyy-MM-dd");


            string canMyString = "0";
            if (TeldanexRedPacketManager.Instance.User.clockin.bank.TryGetValue(currentDate, out canMyString))
            {
                canMony = int.Parse(canMyString);
            }

        }
        return canMony;
    }


    public string GetBankData()
    {
        // Stays empty unless the bank data exists. Otherwise it holds yesterday's key, matching
        // CanYesterdayBankMoney.
        string strDate = "";
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.User != null &&
            TeldanexRedPacketManager.Instance.User.clockin != null &&
            TeldanexRedPacketManager.Instance.User.clockin.bank != null)
        {
            strDate= TeldanexManager.Instance.GetYesterdayTime().ToString("yyyy-MM-dd");
        }
        return strDate;
    }

    private bool _isPopupActivityInf;
    public bool IsPopupActivity()
    {
        // The early returns on shield or a closed red packet feature leave the flag set, so the
        // popup can still fire later the same day.
        if (Global.IsShieldHBao)
        {
            return false;
        }

        if (!SingleBase<OnlineParamManager>.Instance().IsOpenRedPacket())
        {
            return false;
        }
        bool temp = _isPopupActivityInf;
        // The flag is consumed on read, giving at most one true per EveryDayOnce.
        _isPopupActivityInf = false;
        return temp;
    }



    public static bool IsForeLevelRedPacketVideo()
    {
        // Matches the start level and every loop levels after it. For example, a start of 4 and a
        // loop of 3 would match levels 4, 7 and 10.
        if (UserDataManager.User.level >= ConstantsInfoStatic.LevelRedPacketVideoStart &&
          (UserDataManager.User.level - ConstantsInfoStatic.LevelRedPacketVideoStart) % ConstantsInfoStatic.LevelRedPacketVideoLoop == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Not persisted, so the auto-open limit resets on each launch.
    /// </summary>
    private bool isAutoPopup;//本次登陆是否自动弹出过.
    public bool IsAutoOpenTixian()
    {
        if (isAutoPopup)
        {
            return false;
        }
        // Latched only when a withdrawal is possible, so a later call can still return true once
        // funds arrive.
        if (this.CanTixian())
        {
            isAutoPopup = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 首次申请限时提现
    /// </summary>
    /// <returns></returns>
    public bool FirstTiXian()
    {
        // Returns false when the server manager is missing. With it, any record whose status is
        // exactly "SUCCESS" means the first withdrawal is used up, and an empty record list counts
        // as first.
        if(TeldanexRedPacketManager.Instance != null)
        {
            //本地是否有提现记录，如果没有则表示为首次提现
            for (int i = 0; i < TeldanexRedPacketManager.Instance.WthdrawRecord.Count; i++)
            {
                if (TeldanexRedPacketManager.Instance.WthdrawRecord[i].order_status.Equals("SUCCESS"))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    public bool CanTixian()
    {
        if (TeldanexRedPacketManager.Instance != null)
        {
            //本地是否有提现记录，如果没有则表示为首次提现
            for (int i = 0; i < TeldanexRedPacketManager.Instance.WthdrawRecord.Count; i++)
            {
                if (TeldanexRedPacketManager.Instance.WthdrawRecord[i].order_status.Equals("SUCCESS"))
                {
                    return false;
                }
            }
        }
        // After past successes are ruled out, a withdrawal is possible once the balance reaches
        // any tier. For example, tiers 3000 and 10000 with a balance of 5000 pass on the first
        // tier. Tier money is parsed with int.Parse.
        if (TeldanexRedPacketManager.Instance != null && TeldanexRedPacketManager.Instance.WithdrawListData != null)
        {
            for (int i = 0; i < TeldanexRedPacketManager.Instance.WithdrawListData.Length; i++)
            {
                int money = int.Parse(TeldanexRedPacketManager.Instance.WithdrawListData[i].money);
                if (Data.allMoney >=money)
                {
                    
                    return true;
                }
            }
        }
        return false;
    }

    private void NotifRefreshUser(Notification notif)
    {
        this._data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
    }

    IEnumerator CheckLoginRedService()
    {
        while (true)
        {
            if ((TeldanexRedPacketManager.Instance != null) && TeldanexRedPacketManager.Instance.User != null) { break; }
            yield return new WaitForSeconds(0.4f);
        }
        _data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
    }

    /// <summary>
    /// 开流程：获得免费红包->拆红包操作[无功能入口]
    /// </summary>
    /// <param name="type"></param>
    public void ShowRedPacket(GameRedPacket type, Action openSuccess = null, Action cancel = null, int user = -1)
    {
        // The four entries are positional, so whatever reads the list must follow the order used
        // here.
        ArrayList objs = new ArrayList();
        objs.Add(type);//游戏红包出现的类型
        objs.Add(openSuccess);//拆完红包后,展示钱时机的回调
        objs.Add(cancel);//关闭行为的回调
        objs.Add(user);//个人信息CallBack=UserSerCallBack
        FUIPopupManager.Show(FUIWindowId.GuoguanhongbaoUI, objs);
    }

    public void OpenRedPacket(TeldanexRedPacketManager.RedPacketType redtype, Action callBack, bool isShowDetails = true, bool isGoodluck = false)
    {
        // The wait indicator stays up until the server callback, which hides it on both success
        // and failure.
        UIUtils.ShowWaitControl();

        // Requests one packet; the server response supplies the amount shown to the player.
        TeldanexRedPacketManager.Instance.OpenRedPacket(redtype, 1, 0, (type, desc, respose) =>
        {
            UIUtils.HideWaitControl();

            //拆红包成功
            if (type == (int)TeldanexRedPacketManager.EbenType.SUCCESS)
            {
                //更新钱
                SingleBase<RedPackManager>.Instance().UpdateMoney();
                // redamount is parsed as an integer and passed on as the displayed value.
                int redMoney = int.Parse(respose.redamount);
                if (isShowDetails)
                {
                    this.ShowDetails(respose.redpacketid, redtype, redMoney, isGoodluck);
                    NotificationCenter.DefaultCenter().PostNotification("UI_SET_RAD_ALLMONEY");
                }

                // The caller's action runs only after a successful open and is invoked without a
                // null check, so it must be supplied.
                callBack.Invoke();
            }
            else
            {
                // On failure the server's description is shown and the callback is skipped.
                UIUtils.ShowAutoTip(desc);
            }
        });
    }
    private GameRedContainerData _containerData;
    private RedCompleteLevel _redCompleteLevel;
    public void CompleteLevelRedPage(int level, int page)
    {
        HashSet<int> pages;
        // Pages are grouped per level in a set that is created on first use.
        if (!_redCompleteLevel.data.TryGetValue(level, out pages))
        {
            pages = new HashSet<int>();
            _redCompleteLevel.data.Add(level, pages);
        }
        // Saves only when the page is new, so repeated completions cause no write.
        if (!pages.Contains(page))
        {
            pages.Add(page);
            DataSave<RedCompleteLevel>(_redCompleteLevel);
        }

    }
    public bool isCompleteRedLevelPage(int level, int page)
    {
        HashSet<int> pages;
        // An unknown level or an unknown page both report not completed.
        if (!_redCompleteLevel.data.TryGetValue(level, out pages))
        {
            return false;
        }
        if (!pages.Contains(page))
        {
            return false;
        }
        return true;
    }


    public int GetClickRedBtnNum()
    {
        return _clickBtnData.clickNum;
    }
    public int GetCurClickRedBtnNun()
    {
        return _clickBtnData.curclickNum;
    }
    public void AddClickRedBtn()
    {
        // This increment and the one in AddClickCount stay in memory; SaveClick is needed to keep
        // them.
        _clickBtnData.curclickNum++;
    }
    public void AddClickCount()
    {
        _clickBtnData.clickNum++;
    }
    public void SaveClick()
    {
        DataSave<RedClickBtnData>(_clickBtnData);
    }
    public int GetClickRedBtnAward()
    {
        return _clickBtnData.awardNum;
    }
    public void AddClickRedBtnAward()
    {
        // Claiming an award restarts the current click run and saves all counters immediately.
        _clickBtnData.curclickNum = 0;
        _clickBtnData.awardNum++;
        DataSave<RedClickBtnData>(_clickBtnData);
    }

    public string GetUIAllMoney()
    {
        return _data.allMoney + "";
    }

    /// <summary>
    /// 获取保留两位小数的钱
    /// </summary>
    /// <returns></returns>
    public string CoverMoney(double money)
    {
        // The value is divided by 10000 and truncated, not rounded, to two decimals. For example,
        // 12345 gives 1.2345; times 100 is 123.45, cast to 123, then divided back to 1.23.
        String result = Convert.ToDouble((int)(((float)money / 10000.0f) * 100) / 100f).ToString("0.00");
        // Reparsing drops trailing zeros, so 10000 shows as "1" and 15000 as "1.5".
        return double.Parse(result.Substring(0, result.IndexOf('.') + 3)) + "";
    }

    public string CoverCard(float money)
    {
        return money + "";
    }

    public string CoverAboutRMB()
    {
        // Current balance, formatted by CoverMoney.
        return this.CoverMoney(this._data.allMoney);
    }

    public void UpdateMoney()
    {
        this._data.allMoney = TeldanexRedPacketManager.Instance.User.amount;
    }

    /// <summary>
    /// 拆红包成功-fromUI,跳转展示到领取界面[该表红包数字大小]
    /// </summary>
    /// <param name="redPackId"></param>
    /// <param name="type"></param>
    /// <param name="money"></param>
    /// <param name="isGoodluck"></param>
    private void ShowDetails(int redPackId, TeldanexRedPacketManager.RedPacketType type, float money, bool isGoodluck)
    {
        ArrayList list = new ArrayList();
        list.Add(type);//红包类型
        list.Add(money);//红包值
        list.Add(redPackId);//红包请求值
        list.Add(isGoodluck);//好运发送的红包，比正好大
        FUIPopupManager.Show(FUIWindowId.GongxiHuodeUI, list);
    }
    //通关红包的领取UI与提现面板底部的入口交互
    /// <summary>
    /// 构建红包container
    /// </summary>
    #region 通关红包的领取UI与提现面板底部的入口交互 begin

    /// <summary>
    /// 最大红包个数
    /// </summary>
    static int CONTAINER_COUNT = 3;
    private int _redContainerCount;

    public void OpenRedContainer()
    {
    }
    
    public void CheckAutoOpenKillRedPacket()
    {
        // Shows one world red packet for each queued entry, then empties the queue so none
        // replays.
        for(int i = 0;i<flyAutoOpen.Count;++i)
        {
            AutoOpenKillRedPacket();
        }
        flyAutoOpen.Clear();
    }
    public void FlyContainerEvent()
    {
        // The current level and page are recorded as completed before the container check.
        this.CompleteLevelRedPage(UserDataManager.User.level, UserDataManager.User.page);
        if (this.IsGameRedMax())//红包已满的情况，开启该功能
        {
            // When the container is full, the event is queued for CheckAutoOpenKillRedPacket
            // instead of being added.
            flyAutoOpen.Add(1);
            return;
        }
        // AddGameRed changes memory only; the save that follows is what keeps the new count.
        this.AddGameRed();
        //保存该动作的数量
        this.DataSave<GameRedContainerData>(_containerData);
        //广播刷新动作
        NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_CONTAINER);
    }
    private void AutoOpenKillRedPacket()
    {
        this.ShowRedPacket(GameRedPacket.world, () =>
        {
        }
        );
        
    }

    public int GetGameRedContainerCount()
    {
        return 0;
    }
    public int GetGameRedMax()
    {
        return 0;
    }
    public bool IsGameRedMax()
    {
        return true;
    }
    public void AddGameRed()
    {
        // Keeps the field and the persisted record in step; saving is left to the caller.
        this._redContainerCount++;
        this._containerData.redContainerCount = _redContainerCount;
    }
    public void RemoveGameRed()
    {
        // Decrements without saving, so the caller must save to keep the change.
        this._redContainerCount--;
        this._containerData.redContainerCount = _redContainerCount;
    }

    public void PushUIWithdrawMonty(string moneyStr)
    {
        // The amount is divided by 10000 for display. For example, 15000 gives "1.5", 20000 gives
        // "2", and 12345 gives "1.2" through the one-decimal format.
        int money = int.Parse(moneyStr);
        double moneyValue = (money / 10000.0f);
        string monetStr = "";
        if (money % 10000 != 0)
        {
            monetStr = moneyValue.ToString("0.0");
        }
        else
        {
            monetStr = moneyValue.ToString("0");
        }

        // The formatted string is parsed back to a float for the chat record.
        ChatSaveHelper.System_AddCash(float.Parse(monetStr));
    }
    /// <summary>
    /// 构建红包数据读取
    /// </summary>
    #region 构建红包数据读取 begin
    private T DataRead<T>() where T : new()
    {
        // The key is the type's name, so renaming a record class leaves earlier saves unread.
        String key = typeof(T).ToString();
        if (PlayerPrefs.HasKey(key))
        {
            return JsonToObject<T>(PlayerPrefs.GetString(key));
        }
        // When nothing is saved, a fresh default instance is returned.
        return new T();
    }
    private void DataSave<T>(T t)
    {
        String json = ObjectToJSON(t);
        // Overwrites the single slot kept for this type.
        PlayerPrefs.SetString(typeof(T).ToString(), json);
    }


    public static T JsonToObject<T>(string jsonText)
    {
        // Deserializes with DataContractJsonSerializer over the UTF-8 bytes of the text.
        DataContractJsonSerializer josnSerializer = new DataContractJsonSerializer(typeof(T));
        T obj;
        //将资料流写入对象中
        using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonText)))
        {
            obj = (T)josnSerializer.ReadObject(stream);
            stream.Dispose();
        }
        return obj;
    }

    public static string ObjectToJSON<T>(T obj)
    {
        DataContractJsonSerializer josnSerializer = new DataContractJsonSerializer(typeof(T));
        string result = string.Empty;
        using (MemoryStream stream = new MemoryStream())
        {
            josnSerializer.WriteObject(stream, obj);
            // Writing leaves the stream position at the end, so it is rewound before the JSON is
            // read back out.
            stream.Seek(0, SeekOrigin.Begin);
            using (StreamReader streamReader = new StreamReader(stream))
            {
                result = streamReader.ReadToEnd();
            }
        }
        return result;
    }

    #endregion //构建红包数据读取 end
    #endregion //通关红包的领取UI与提现面板底部的入口交互 end

}

/// <summary>
/// Persisted count of level red packets held in the container.
/// </summary>
public class GameRedContainerData
{
    public int redContainerCount;
}
/// <summary>
/// Completed pages per level, mapping a level number to its set of page numbers.
/// </summary>
public class RedCompleteLevel
{
    public Dictionary<int, HashSet<int>> data = new Dictionary<int, HashSet<int>>();
}
/// <summary>
/// Daily counters: clickNum from AddClickCount, curclickNum as the run since the last award, and
/// awardNum as awards claimed. EveryDayOnce resets all three.
/// </summary>
public class RedClickBtnData
{
    public int clickNum;
    public int curclickNum;
    public int awardNum;
}
public class RedPacketData
{
    /// <summary>
    /// Balance copied from the server user's amount; CoverMoney displays it divided by 10000.
    /// </summary>
    public double allMoney;
}
