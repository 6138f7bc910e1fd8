/*
 * Runs a red-packet reward client as a Unity MonoBehaviour singleton. At startup, when the game
 * config enables it, it fetches a protocol config whose httpreq field becomes the base URL for
 * later server calls, logs the player in, then loads clock-in tiers, the withdrawal list and
 * withdrawal records. Server calls go through MelbeTroService with a service name, a numeric
 * command and the shared key, and each reports back through an (int type, string desc, ...)
 * callback where type 1 means success. Most requests read the logged-in user in _user, and several
 * merge their results into it before posting NOTIF_REFRESH_USER. WeChat binding is a separate
 * state machine: WechatAuth enters the login state, an SDK notification carries the result,
 * BindingWeChat exchanges it with the server, and a timeout in Update ends a login that never
 * returns.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TeldanexRedPacketManager : MonoBehaviour {

    /// <summary>
    /// _state is login only between WechatAuth and the success, error or timeout callback;
    /// NotifyResult, OnApplicationPause and Update ignore everything outside that window.
    /// </summary>
    private BXSDKState _state = BXSDKState.normal;

    /// <summary>
    /// Holds the caller's callback for the one WeChat login in flight; both completion paths invoke
    /// it and then set it to null.
    /// </summary>
    private BXSDKUserManager.BXSDKUserLoginTemp _temp = new BXSDKUserManager.BXSDKUserLoginTemp();

    /// <summary>
    /// Set in Awake, so Instance stays null until this component has awoken and then refers to the
    /// most recently awoken instance.
    /// </summary>
    private static TeldanexRedPacketManager _instance;
    public static TeldanexRedPacketManager Instance
    {
        get
        {
            return _instance;
        }
    }

    //登陆APIurl
    private static string GET_PROTOCOL_URL = "https://red.rewards.example/config/get";

    //红包服务器密钥
    private const string RED_SAFE_KEY = "YOUR_RED_SAFE_KEY";

    /// <summary>
    /// Filled by LoginService after a successful GetProtocol; GetRedServiceUrl reads config.httpreq
    /// from it.
    /// </summary>
    private GetProtocolRespose _protocolData;

    /// <summary>
    /// Null until LoginService or BindingWeChat succeeds; methods that read User without a null
    /// check depend on login having finished.
    /// </summary>
    private TeldanexUserData _user;
    public TeldanexUserData User
    {
        get
        {
            return _user;
        }
    }

    

    //帐号key
    private const string USER_ACCOUNT_KEY = "redPack_accountkey";
    //openid
    private const string  USER_OPENID_KEY = "redPack_openId";
    //刷新用户数据
    public const string NOTIF_REFRESH_USER = "redpack_NOTIF_REFRESH_USER";
    //领取新人红包重置提示
    public const string RESET_NEW_PEOPLE_REDPACKET = "redpack_RESET_NEW_PEOPLE_REDPACKET";

    /// <summary>
    /// Posted after GetBankATMData stores a new bank dictionary in the user's clock-in data.
    /// </summary>
    public const string RESET_BANK_ATM_DATA = "redpack_RESET_BANK_ATM_DATA";
    #region 主处理
    #region 登陆APIData,红包APIData,初始数据定义
    //登陆API对应消息
    private class GetProtocolRespose : melbetro.TeldanexMsgBeanRp<GetProtocolRespose>
    {
        public bool isupdate;
        /// <summary>
        /// Its httpreq field becomes the red-packet service base URL through GetRedServiceUrl.
        /// </summary>
        public GetProtocolResposeData config;
    }

    private class GetProtocolResposeData
    {
        public int id;
        public string channel;
        public string vercode;
        public string downurl;
        public int stage;
        public int videonum;
        public string httpreq;
        public string httpreqtest;
        public long createtime;
    }
    //红包API对应Respose

    //用户登陆
    public class LoginUserDataRespose : melbetro.TeldanexMsgBeanRp<LoginUserDataRespose>
    {
        public string account;
        /// <summary>
        /// JSON text of a UserDK; a null or empty value gives the user a default UserDK instead.
        /// </summary>
        public string dkjson;
        /// <summary>
        /// Sent as a string; TeldanexUserData parses it with long.Parse, so a non-numeric value
        /// throws during construction.
        /// </summary>
        public string amount;
        public int totalstagenum;
        public string imei;
        public long uid;
        public string headimgurl;
        public string openid;
        public string unionid;
        public string username;
        public string platform;
    }

    //请求结果
    public enum EbenType
    {
        FAIL = 0,
        SUCCESS = 1,
    }

    //红包领取等类型
    public enum RedPacketType
    {
        noraml = 1,     //红包闯关页的红包
        noraml2 = 2,    //每日登陆
        level = 3,      //等级升级
        newPeople = 4,  //新人登陆
    }

    //领取红包
    public class RedOpenRespose
    {
        public string redamount;
        public string amount;
        public int after;
        public int redpacketid;
        /// <summary>
        /// After a real claim, OpenRedPacket decodes userinfo.dkjson to replace the user's clock-in
        /// data.
        /// </summary>
        public LoginUserDataRespose userinfo;
    }

   

    //红包提现列表
    public class WithdrawListRespose
    {
        public long id;
        public int txtype;
        public int tagtype;
        public string tagtitle;
        public string tagname;
        public string money;
        public int days;
        public int txnum;
        public int stage;
        public int videonum;
        public int isshow;
        /// <summary>
        /// Set locally by WithdrawRecordList when a record with status SUCCESS has the same
        /// tagname.
        /// </summary>
        public bool isFinish;
    }
    //用户提现记录获得
    //红包提现记录
    public class WithdrawRecordDataRespose
    {
        public int txid;
        public string tagname;
        public string amount;
        public string unionid;
        /// <summary>
        /// WithdrawRecordList compares this with "SUCCESS" to decide which withdrawal options are
        /// finished.
        /// </summary>
        public string order_status;
        public string order_no;
        public string memo;
        public long createtime;
    }

    //增加关卡次数
    public class StageAddRespose : melbetro.TeldanexMsgBeanRp<StageAddRespose>
    {
        public int stagered;
        //总过关次数
        public int totalstagenum;
        //最大过关次数
        public int stagemax;
    }

    //红包打卡列表
    public class ClockInListRespose
    {
        public int id;
        //红包数
        public int rednum;
        /// <summary>
        /// Together with dkdaysmax this is the inclusive day range of the tier; GetClockInData
        /// matches a day count against it.
        /// </summary>
        public int dkdaysmin;
        public int dkdaysmax;
    }

    //红包打卡等可累加下拉信息
    public class TeldanexUserData
    {
        public string account;
        public long amount;
        public int totalstagenum;
        public long uid;
        public UserDK clockin;
        public string imei;
        public string channel;
        public string headimgurl;
        public string openid;
        public string unionid;
        public string username;
        public string platform;
        public string model="";

        /// <summary>
        /// Copies the login response into the local user, parsing amount to a long and decoding
        /// dkjson into UserDK; channel comes from the game config and model from the device, not
        /// from the response.
        /// </summary>
        public TeldanexUserData(LoginUserDataRespose resp)
        {
            account = resp.account;
            amount = long.Parse(resp.amount);
            totalstagenum = resp.totalstagenum;
            uid = resp.uid;
            if(resp.dkjson != null && !resp.dkjson.Equals(""))
            {
                clockin = JsonMapper.ToObject<UserDK>(resp.dkjson);
            }
            else
            {
                clockin = new UserDK();
            }
            imei = resp.imei;
            channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
            headimgurl = resp.headimgurl;
            openid = resp.openid;
            unionid = resp.unionid;
            username = resp.username;
            platform = resp.platform;
            model = BXDeviceIdUtils.GetPhoneModel();
        }
    }

    
    #endregion

    private List<WithdrawRecordDataRespose> _wthdrawRecord = new List<WithdrawRecordDataRespose>();
    public List<WithdrawRecordDataRespose> WthdrawRecord
    {
        get
        {
            return _wthdrawRecord;
        }
    }
   

    private long _pauseTime;
    private bool _isStartWaitSdkReturn;

    //闯关提现列表
    private WithdrawListRespose[] _withdrawList;
    public WithdrawListRespose[] WithdrawListData
    {
        get
        {
            return _withdrawList;
        }
    }

    //打卡
    private List<ClockInListRespose> clockInList = new List<ClockInListRespose>();


    /// <summary>
    /// Decoded from the server's dkjson string; OpenRedPacket replaces the whole object after a
    /// real claim, while GetBankATMData overwrites only bank.
    /// </summary>
    public class UserDK
    {
        public int dktodaynum;
        public string dkupdtime;
        /// <summary>
        /// Clock-in day count that GetCurClockInData uses to pick the current tier.
        /// </summary>
        public int dkdays;
        /// <summary>
        /// Also set to true locally after a real newPeople claim in OpenRedPacket.
        /// </summary>
        public bool opennewred;

        public Dictionary<string, string> bank;

        public Dictionary<string, int> txjson;

        //以下为本地数据
        private int openrednum ;    //今天打开了几个红包，包含每日登陆的和闯关打开的 （废弃）  
        private int dobnum;         //闯关成功次数 （废弃）
        private long openredtime;    //上次红包打卡的时间
    }

    /// <summary>
    /// Reply of command 105; only bank is copied into the user's clock-in data.
    /// </summary>
    public class BankATMData
    {
        public int id;
        public int after;
        public Dictionary<string, string> bank;
    }
    /// <summary>
    /// Registers the singleton before Start runs, so code in the same scene's Start methods can use
    /// Instance.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        VivoLoopAdUtils.Instance.Init();
    }

    /// <summary>
    /// 时间戳转换方法之一：使用TimeSpan获取Date方法
    /// </summary>
    /// <param name="milliseconds">传入参数为毫秒数的long</param>
    /// <returns></returns>
    public static DateTime MillisecondsToDateTime(long milliseconds)
    {
        // Treats the input as milliseconds since 1970-01-01 and adds eight hours, so the result is
        // UTC+8 wall-clock time with an unspecified DateTimeKind; 0 gives 1970-01-01 08:00 and
        // 86400000 gives 1970-01-02 08:00.
        DateTime dtStart = new DateTime(1970, 1, 1);
        TimeSpan toNow = TimeSpan.FromMilliseconds(milliseconds) + TimeSpan.FromHours(8);
        return dtStart + toNow;
    }
    #endregion


    private void Start()
    {
        // The feature stays off unless the REDPACKET config param is exactly the string "true";
        // when it is, login starts and the WeChat result observer is registered together.
        if (BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "REDPACKET").Equals("true"))
        {
            //异步获取初始化数据
            AutoLoginAndGet();

            SetWechatAuthHandle();
        }
    }

    

    /// <summary>
    /// 获取服务器资源的地址
    /// </summary>
    /// <returns></returns>
    private string GetRedServiceUrl()
    {
        // Throws if called before LoginService has stored _protocolData, so the AES requests only
        // work after the protocol fetch has succeeded.
        return _protocolData.config.httpreq;
    }
    #region 自动执行
    /// <summary>
    /// Does nothing once a user exists; otherwise it logs in and, on success, preloads clock-in and
    /// withdrawal data.
    /// </summary>
    public void AutoLoginAndGet()
    {
        if(_user == null)
        {
            //无账号情况下，走账号登录
            LoginService((int type, string desc, TeldanexUserData data) =>
            {
                if (type == 1)
                {
                    // These run only after _user is set, because they read the account and channel
                    // from it.
                    AutoGetSignList();
                    AutoGetClockInList();
                    AutoWithdrawList();

                    // A stored openid means this device bound WeChat before, so binding is run
                    // again with an empty callback.
                    if(!PlayerPrefs.GetString(USER_OPENID_KEY, "").Equals(""))
                    {
                        WechatAuth((int wtype, string wdesc, BXUserInfo userInf) => {

                        });
                    }
                }
            });
            return;
        }
    }
    private void AutoGetSignList()
    {
    }

    private void AutoGetClockInList()
    {
        // Only logs the current tier; the lookup goes through GetClockInData's cache-or-fetch
        // path.
        GetCurClockInData((ClockInListRespose data) =>
        {
            if(data != null)
            {
                Debug.Log("今日打卡需要完成:" + data.rednum + "关!");
                Debug.Log("当前进度:"+User.clockin.dkdays);
            }
        });
    }
    private void AutoWithdrawList()
    {
        if (WithdrawListData == null)
        {
            // The withdrawal options are loaded only when none are cached, and the records are
            // loaded after them.
            WithdrawList((int withType, string withDesc) =>
            {
                if(withType == 1)
                {
                    // Records must come after the list, because WithdrawRecordList only sets
                    // isFinish when _withdrawList is already non-null.
                    AutoWithdaweGetList(() =>
                    {
                        for(int i = 0;i<WithdrawListData.Length;i++ )
                        {
                            Debug.Log("d:"+ WithdrawListData[i].tagtitle);
                        }
                    });
                }
            });
        }
    }
    /// <summary>
    /// 能够额提现后，玩家点击提现按钮时，开始获取的通知.
    /// </summary>
    public void AutoWithdaweGetList(System.Action callback)
    {
        WithdrawRecordList(callback);
    }
    /// <summary>
    /// 设置可领取的新人红包
    /// </summary>
    private void AutoGetNewPipoRed()
    {
        // Only posts the reset notification; listeners decide whether the newcomer packet can be
        // claimed.
        NotificationCenter.DefaultCenter().PostNotification(RESET_NEW_PEOPLE_REDPACKET);
    }
    #endregion 
    public void OpenJxAgreement(string url)
    {
        // Hands the URL to the SDK's bxPermission ShowWebUrl handler.
        BXSDKManager.NotifySdkUnified("bxPermission", "ShowWebUrl", url);
    }

    
    #region 绑定微信登陆
    /// <summary>
    /// 为红包微信登陆准备环境
    /// </summary>
    private void SetWechatAuthHandle()
    {
        // Subscribes NotifyResult to notification "1001", which carries the SDK's WeChat auth
        // result.
        BXSDKTools.AddObserver(this, NotifyResult, "1001");
    }

    /// <summary>
    /// 处理监听微信登陆返回
    /// </summary>
    /// <param name="notify"></param>
    private void NotifyResult(Notification notify)
    {
        if (_state != BXSDKState.login)
        {
            return; //如果没在登陆中
        }
        // The cast expects a BXNotifyDataBean; type 1 carries a user JSON under "user", and any
        // other type ends the login with desc.
        BXNotifyDataBean bean = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> bd = bean.param;
        string desc = BXSDKTools.GetDicString(bd, "desc");
        if (bean.type == 1)
        {    //如果登陆成功
            string uStr = BXSDKTools.GetDicString(bd, "user");
            PraseUserJson(uStr);
        }
        else  //否则登陆失败
        {
            UserErrorCallBack(desc);    //调用登陆回调，结束登陆状态
        }
    }

    private void PraseUserJson(string json)
    {
        try
        {
            // Stored on the shared user manager before binding, then rewritten in place if binding
            // succeeds.
            BXSDKUserManager.Instance.SdkUserInf = JsonMapper.ToObject<BXUserInfo>(json);     //统一fastBack回调数据
        }
        catch (Exception e)
        {
            BXSDKLogUtil.DebugForceLog("解析Notify UserJson错误:" + json + " e:" + e.ToString());
            UserErrorCallBack("渠道错误");
            return;
        }
        //开始绑定微信    
        BindingWeChat(BXSDKUserManager.Instance.SdkUserInf.uid, (int type, string desc, TeldanexUserData user) =>
        {
            if (type == 1)
            {
                //过滤替换用户数据
                BXSDKUserManager.Instance.SdkUserInf.uid = user.openid;
                BXSDKUserManager.Instance.SdkUserInf.param.Clear();
                BXSDKUserManager.Instance.SdkUserInf.param.Add("nickName", user.username);
                BXSDKUserManager.Instance.SdkUserInf.param.Add("headphoto", user.headimgurl);
                UserSuccessCallback("绑定登录!", BXSDKUserManager.Instance.SdkUserInf);
            }
            else
            {
                UserErrorCallBack("无法绑定!");
            }
            // Cleared after either outcome so Update stops checking the timeout.
            _isStartWaitSdkReturn = false;
        });


    }

    #region 应用PFSDK中 静态方法

    /// <summary>
    /// 用户登陆回调
    /// </summary>
    /// <param name="desc"></param>
    private void UserErrorCallBack(string desc)
    {
        // The pending callback is always set here, since every path in runs in the login state
        // that WechatAuth entered; state and callback are reset afterwards so the next WechatAuth
        // can start.
        _temp.callback(CALLBACK_CODE.fail, desc, null);
        _state = BXSDKState.normal;
        _temp.callback = null;
        _isStartWaitSdkReturn = false;
    }

    /// <summary>
    /// 用户登陆成功 统一回调 
    /// </summary>
    /// <param name="desc"></param>
    /// <param name="info"></param>
    private void UserSuccessCallback(string desc, BXUserInfo info)
    {
        // This path leaves _isStartWaitSdkReturn alone; PraseUserJson clears it after this
        // returns.
        _temp.callback(CALLBACK_CODE.success, desc, info);
        _state = BXSDKState.normal;
        _temp.callback = null;
    }
    /// <summary>
    /// 用户操作无效 统一回调
    /// </summary>
    /// <param name="desc"></param>
    private void UserProcessedCallback(OnBXSDKLoginDelegate callback, string desc)
    {
        // Code 66 means a login is already running; it goes to the new caller, and the state and
        // the pending callback are left untouched.
        callback(CALLBACK_CODE.processed, desc, null);
    }

    #endregion 应用SDK中 静态方法

    /// <summary>
    /// Unity passes true when the app is paused and false when it resumes.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (_state != BXSDKState.login)
        {
            return;
        }
        if (!pauseStatus)
        {
            // The time of the return is recorded only while a WeChat login is in progress, so
            // returning from the auth screen starts the 15-second timeout checked in Update.
            _pauseTime = System.DateTime.Now.Ticks;
            _isStartWaitSdkReturn = true;
        }
    }

    private void Update()
    {
        if (_state != BXSDKState.login)
        {
            return;
        }
        // Both checks are needed: the flag is set only on resume, and the callback is gone once a
        // result has been delivered.
        if (_isStartWaitSdkReturn && _temp.callback != null)
        {
            //如果登陆中且正等待返回数据
            if ((System.DateTime.Now.Ticks - _pauseTime) / 10000 > 15000)     //15秒
            {
                _isStartWaitSdkReturn = false;
                UserErrorCallBack("等待超时!");
            }
        }
    }

    

   
    #endregion


    /// <summary>
    /// 微信登陆流程
    /// 1 Java层微信登陆认证
    /// 2 身份绑定
    /// 3 返回客户端的用户绑定结果
    /// </summary>
    /// <param name="callback"></param>
    public void WechatAuth(OnBXSDKLoginDelegate callback)
    {
        // Only one WeChat login may run at a time; a second request is answered with code 66
        // through its own callback.
        if (_state != BXSDKState.normal)
        {
            UserProcessedCallback(callback, "登录中，请等待!");
            return;
        }
        // The state is set before the SDK call, so the notification, resume and timeout handlers
        // all see an active login.
        _state = BXSDKState.login;  //设置在登陆状态
        _temp.callback = callback;
        BXSDKManager.NotifySdkUnified("bxWechat", "Auth", "");
    }


    #region 服务器的网络请求

    /// <summary>
    /// 绑定微信
    /// </summary>
    /// <param name="code"></param>
    private void BindingWeChat(string code, Action<int, string, TeldanexUserData> callback)
    {
        // Requires a logged-in user; the SDK uid arrives as code and is sent with the account so
        // the server links the two.
        string account = User.account;
        Hashtable hs = new Hashtable();
        String gid = BXChannelManager.Config.gameId;
        String pfuchannel = User.channel;
        hs.Add("pfuappid", gid);
        hs.Add("channel", pfuchannel);
        hs.Add("platform", User.platform);
        hs.Add("account", account);
        hs.Add("imei", User.imei);
        hs.Add("code", code);
        MelbeTroService.GetJsonDataServiceAES(GetRedServiceUrl(), "red", "206", RED_SAFE_KEY, hs,
            (int type, string desc, JsonData js) =>
            {   //如果有答复
                if (type == 1)
                {
                    JsonData msg = js["result"];
                    // Code 101 means success; any other code ends in type 0, with desc as the
                    // message when the result is non-empty.
                    if ((int)js["code"] == 101)
                    {  //如果获取列表为正确
                        try
                        {
                            LoginUserDataRespose usr = JsonMapper.ToObject<LoginUserDataRespose>(msg.ToJson());
                            TeldanexUserData data = new TeldanexUserData(usr);
                            // Binding replaces the local user and saves both account and openid,
                            // which lets AutoLoginAndGet bind again on the next launch.
                            _user = data;
                            AutoGetNewPipoRed();

                            PlayerPrefs.SetString(USER_ACCOUNT_KEY, _user.account);
                            PlayerPrefs.SetString(USER_OPENID_KEY, _user.openid);
                            callback(type, desc, data);
                            // The refresh notification is posted after the caller's callback, so
                            // the callback sees the new user first.
                            NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_USER);
                        }
                        catch (Exception e)
                        {
                            Debug.Log("BindingWeChat PraseJson Error:" + e.ToString());
                            callback(0, "数据结构错误", null);
                        }
                    }
                    else if (msg.ToString() != null && !msg.ToString().Equals(""))
                    {
                        callback(0, desc, null);
                    }
                    else
                    {
                        callback(0, "未知错误!", null);
                    }
                }
                else
                {     //如果网路错误
                    // Network failures pass the transport's type and desc through unchanged.
                    callback(type, desc, null);
                }
            });
    }


    /// <summary>
    /// 提现接口
    /// </summary>
    /// <param name="id">提现项id</param>
    public void WithdrawMoney(long id, Action<int, string> callback)
    {
        // Requires User; the server answers 101 on success, possibly with a new balance, or 306
        // when WeChat binding is needed first.
        string account = User.account;
        Hashtable hs = new Hashtable();
        hs.Add("account", account);
        hs.Add("id", id);
        MelbeTroService.GetJsonDataServiceAES(GetRedServiceUrl(), "red", "102", RED_SAFE_KEY, hs,
            (int type, string desc, JsonData js) =>
            {
                if (type == 1)
                {
                    JsonData msg = js["result"];
                    int code = (int)js["code"];
                    if (code == 101)
                    {
                        // The balance changes only when the result carries amount; otherwise the
                        // local value stays as it was.
                        if ((msg as IDictionary).Contains("amount"))
                        {
                            User.amount = int.Parse(msg["amount"].ToString());
                        }
                        callback(type, "提现成功");
                    }
                    else if (code == 306)
                    {
                        // On 306 the withdrawal is not retried: the caller gets type 0 even when
                        // binding succeeds and has to request again.
                        WechatAuth((int type2, string desc2, BXUserInfo userInf) =>
                        {
                            if (type2 == 1)
                            {
                                callback(0, "绑定成功");
                            }
                            else
                            {
                                callback(0, desc2);
                            }
                        });
                    }
                    else if (msg.ToString() != null && !msg.ToString().Equals(""))
                    {
                        // Unlike BindingWeChat, this passes the server's result text to the
                        // caller.
                        callback(0, msg.ToString());
                    }
                    else//未知错误
                    {
                        callback(0, "未知错误!");
                    }
                }
                else
                {
                    callback(type, desc);
                }
            });
    }

    /// <summary>
    /// 获取提现记录
    /// </summary>
    /// <param name="callBack"></param>
    public void WithdrawRecordList(Action callBack)
    {
        // Returns without calling back when no user exists.
        if (User == null)
        {
            return;
        }
        string account = User.account;
        // A missing unionid is sent as an empty string.
        string unionid = User.unionid == null ? "" : User.unionid;
        string gid = BXChannelManager.Config.gameId;
        Hashtable hs = new Hashtable();
        hs.Add("pfuappid", gid);
        hs.Add("account", account);
        hs.Add("unionid", unionid);
        MelbeTroService.GetServicePathAES<WithdrawRecordDataRespose[]>(GetRedServiceUrl(), "red", "103", RED_SAFE_KEY, hs,
            (int type, string desc, WithdrawRecordDataRespose[] d) =>
            {
                if (type == 1)
                {
                    // The record list is rebuilt from each successful response, in server order.
                    _wthdrawRecord.Clear();
                    for (int i = 0; i < d.Length; i++)
                    {
                        _wthdrawRecord.Add(d[i]);
                        // Matching is by tagname, so one successful record marks every option with
                        // that name; this method never sets isFinish back to false.
                        if (d[i].order_status.Equals("SUCCESS") && _withdrawList != null)   //如果已领取
                        {

                            for (int j = 0; j < _withdrawList.Length; j++)
                            {
                                WithdrawListRespose wit = _withdrawList[j];
                                if (d[i].tagname.Equals(wit.tagname))
                                {
                                    wit.isFinish = true;
                                }
                            }
                        }
                    }
                    // Called only on success; a failed request leaves callBack uncalled.
                    callBack();
                }
            });
    }

    /// <summary>
    /// 同步视频使用状态
    /// <para>等type=1时表示看完的视频</para>
    /// <para>等type不为1时，都是没看完的视频。或表示未知</para>
    /// </summary>
    /// <param name="type">1表示看完视频;2表示被拨打进来;3表示被动点击;4表示主动点击.</param>
    public void SyncVideoState(int type)
    {
        // The result is ignored, and nothing is sent while no user exists.
        if (User == null)
        {
            return;
        }
        String gid = BXChannelManager.Config.gameId;
        string account = User.account;
        String pfuchannel = User.channel;
        Hashtable hs = new Hashtable();

        hs.Add("account", account);
        hs.Add("event", "video");
        hs.Add("channel", pfuchannel);
        hs.Add("etype", type);
        hs.Add("pfuappid", gid);

        hs.Add("model", User.model);

        MelbeTroService.GetBoolServiceAES(GetRedServiceUrl(), "red", "104", RED_SAFE_KEY, hs,
        (int tt, string desc, bool rp) =>
        {

        });
    }

    /// <summary>
    /// 增加过关次数
    /// </summary>
    public void SyncAddStage(int stage,Action<int,string> callback)
    {
        // A missing user is reported through the callback as type 0.
        if (User == null)
        {
            callback(0, "网络错误");
            return;
        }
        string account = User.account;
        Hashtable hs = new Hashtable();

        hs.Add("account", account);
        hs.Add("stage", stage);
        MelbeTroService.GetServicePathAES<StageAddRespose>(GetRedServiceUrl(), "red", "107", RED_SAFE_KEY, hs,
           (type, desc, rp) =>
           {
               if (type == 1)
               {
                   // Only totalstagenum from the response is copied into the user.
                   _user.totalstagenum = rp.totalstagenum;
               }
               callback(type, desc);
           });
    }

    /// <summary>
    /// 内部接口
    /// </summary>
    /// <param name="day"></param>
    /// <param name="callback"></param>
    public void GetClockInData(int day, Action<ClockInListRespose> callback)
    {
        // An empty cache triggers one fetch of the tier list, after which the lookup runs again
        // through GetCurClockInData with the user's own dkdays instead of the day argument; a
        // failed fetch or an empty list gives null.
        if (clockInList.Count == 0)
        {
            GetClockInRedPacket((int type, string desc) =>
            {
                if (type == 1)
                {
                    if (clockInList.Count == 0)
                    {
                        callback(null);
                        return;
                    }
                    GetCurClockInData(callback);
                }
                else
                {
                    callback(null);
                }

            });
        }
        else
        {
            // Tiers are sorted by dkdaysmax ascending, so the first tier whose inclusive range
            // holds day wins, and if none does the last tier is returned; with tiers 1-3 and 4-7,
            // day 5 and day 10 both give 4-7.
            for (int i = 0; i < clockInList.Count; i++)
            {
                ClockInListRespose tier = clockInList[i];
                if (tier.dkdaysmin <= day && day <= tier.dkdaysmax)
                {
                    callback(tier);
                    break;
                }

                // A match at the last index breaks before this check, so the callback fires only
                // once.
                if (i == clockInList.Count - 1)
                {
                    callback(tier);
                }
            }
        }
    }

    /// <summary>
    /// 外部调用接口
    /// </summary>
    /// <param name="callback"></param>
    public void GetCurClockInData(Action<ClockInListRespose> callback)
    {
        // Returns without calling back when there is no user or clock-in data.
        if (_user == null || _user.clockin == null)
        {
            return;
        }
        GetClockInData(_user.clockin.dkdays, callback);
    }
    /// <summary>
    /// 获取红包打卡列表
    /// </summary>
    public void GetClockInRedPacket(Action<int, string> callback)
    {
        String gid = BXChannelManager.Config.gameId;
        Hashtable hs = new Hashtable();
        hs.Add("pfuappid", gid);

        MelbeTroService.GetServicePathAES<ClockInListRespose[]>(GetRedServiceUrl(), "red", "106", RED_SAFE_KEY, hs,
            (int type, string desc, ClockInListRespose[] d) =>
            {
                // A failed or null reply keeps the previous cache, but the callback still gets
                // type and desc.
                if (type == 1 && d != null)
                {
                    clockInList.Clear();

                    clockInList.AddRange(d);

                    // The ascending dkdaysmax order is what GetClockInData's first-match and
                    // last-tier fallback rely on.
                    clockInList.Sort((ClockInListRespose a, ClockInListRespose b) =>
                    {
                        return a.dkdaysmax.CompareTo(b.dkdaysmax);
                    });
                }
                callback(type, desc);
            });
    }

    /// <summary>
    /// 领取红包
    /// </summary>
    /// <param name="redtype"></param> //
    /// <param name="isget"></param> 是否真正领取,0表示没有真正领取，1表示真正领取
    /// <param name="stage"></param> 关卡,没有时填0
    public void OpenRedPacket(RedPacketType redtype, int isget, int stage, Action<int, string, RedOpenRespose> callback)
    {
        // isget 0 queries the server without claiming; only isget 1 changes the local balance and
        // clock-in data.
        if (User == null)
        {
            callback(0, "无网络，请重新登录", null);
            return;
        }

        // The server time is fetched first and sent as timestamp; if syncing fails, no claim
        // request is sent.
        TeldanexServiceTime.SyncTime((int typet, long t) =>
        {
            if (typet == 1)
            {
                string account = User.account;
                String gid = BXChannelManager.Config.gameId;
                Hashtable hs = new Hashtable();
                hs.Add("account", account);
                hs.Add("type", (int)redtype);
                hs.Add("isget", isget);
                hs.Add("stage", stage);
                hs.Add("pfuappid", gid);
                hs.Add("timestamp", t);

                MelbeTroService.GetServicePathAES<RedOpenRespose>(GetRedServiceUrl(), "red", "101", RED_SAFE_KEY, hs,
                (int type, string desc, RedOpenRespose d) =>
                {
                    if (type == 1 && isget == 1)
                    {
                        // The new balance is the response amount plus redamount, for example "500"
                        // and "20" give 520.
                        User.amount = long.Parse(d.amount) + int.Parse(d.redamount);
                        try
                        {
                            // If dkjson fails to parse, the error is logged and the previous
                            // clock-in data is kept.
                            User.clockin = JsonMapper.ToObject<UserDK>(d.userinfo.dkjson);
                        }catch(Exception e)
                        {
                            Debug.LogError("解析userinfo错误:"+ d.userinfo);
                        }

                        //设置领取了新人红包
                        if (redtype == RedPacketType.newPeople)
                        {
                            // Set after clockin is replaced, so the newcomer flag is not lost to
                            // the overwrite.
                            User.clockin.opennewred = true;
                        }
                    }
                    callback(type, desc, d);

                    // The refresh notification follows the caller's callback, and is posted only
                    // for a successful real claim.
                    if (type == 1 && isget == 1)
                    {
                        NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_USER);
                    }
                });
            }else
            {
                callback(0, "无网络错误，无法同步", null);
            }
        });
    }

    /// <summary>
    /// 获取红包提现列表
    /// </summary>
    public void WithdrawList(Action<int, string> callback)
    {
        // Fetched only once; while a list is cached, the call returns without invoking the
        // callback.
        if (_withdrawList == null)
        {
            String gid = BXChannelManager.Config.gameId;
            // Requires a logged-in user, since channel and account come from it.
            String pfuchannel = User.channel;
            Hashtable hs = new Hashtable();
            hs.Add("pfuappid", gid);
            hs.Add("channel", pfuchannel);
            hs.Add("account", _user.account);
            MelbeTroService.GetServicePathAES<WithdrawListRespose[]>(GetRedServiceUrl(), "red", "100", RED_SAFE_KEY, hs,
            (int type, string desc, WithdrawListRespose[] d) =>
            {
                if (type == 1)
                {
                    _withdrawList = d;
                }
                callback(type, desc);
            });
        }
    }


    /// <summary>
    /// 登陆用户数据
    /// </summary>
    public void LoginService(Action<int, string, TeldanexUserData> callback)
    {
        // Login takes two requests: the protocol config comes first because the login request
        // needs its httpreq URL.
        GetProtocol((int type, string desc, GetProtocolRespose data) =>
        {
            if (type == 1)
            {
                _protocolData = data;
                string url = GetRedServiceUrl();
                String gid = BXChannelManager.Config.gameId;
                String pfuchannel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
                // The stored account and openid identify a returning player; on first launch both
                // are sent as empty strings.
                string account = PlayerPrefs.GetString(USER_ACCOUNT_KEY, "");
                string imei = BXDeviceIdUtils.GetDeviceOnlyId();
                string openid = PlayerPrefs.GetString(USER_OPENID_KEY, "");
                string ssid = "";
                string model = BXDeviceIdUtils.GetPhoneModel();
                Hashtable hs = new Hashtable();

                hs.Add("pfuappid", gid);
                hs.Add("channel", pfuchannel);

                // platform is "1" when IsBuyUser returns true, otherwise "0".
                if (VivoLoopAdUtils.Instance.IsBuyUser())
                {
                    hs.Add("platform", "1");
                }
                else
                {
                    hs.Add("platform", "0");
                }
                hs.Add("account", account);
                hs.Add("openid", openid);
                hs.Add("imei", imei);
                hs.Add("ssid", ssid);
                hs.Add("model", model);

                MelbeTroService.GetServicePathAES<LoginUserDataRespose>(url, "red", "200", RED_SAFE_KEY, hs,
                (int type2, string desc2, LoginUserDataRespose data2) =>
                {

                    if (type2 == 1)
                    {
                        TeldanexUserData user = new TeldanexUserData(data2);
                        _user = user;
                        Instance.AutoGetNewPipoRed();
                        // Only the account is saved here; the openid is saved by BindingWeChat.
                        PlayerPrefs.SetString(USER_ACCOUNT_KEY, _user.account);
                        callback(type2, desc2, user);
                        NotificationCenter.DefaultCenter().PostNotification(NOTIF_REFRESH_USER);
                    }
                    else
                    {
                        callback(type2, desc2, null);
                    }
                });
            }else
            {
                // A failed protocol fetch ends login with the fetch's type and desc and leaves
                // _protocolData unset.
                callback(type, desc, null);
            }
        });
    }

    /// <summary>
    /// 获取Bank ATM 卡
    /// </summary>
    /// <param name="callback"></param>
    /// 
    public void GetBankATMData(Action<int,string> callback)
    {
        // Requires User and its clockin to exist.
        string account = User.account;
        Hashtable hs = new Hashtable();
        
        hs.Add("account", account);
        MelbeTroService.GetServicePathAES<BankATMData>(GetRedServiceUrl(), "red", "105", RED_SAFE_KEY, hs,
            (type, desc, rp) =>
            {
                if (type == 1)
                {
                    // Only bank is copied from the response; the other fields are not stored.
                    User.clockin.bank = rp.bank;
                    NotificationCenter.DefaultCenter().PostNotification(RESET_BANK_ATM_DATA);
                }
                callback(type, desc);
            });
    }
    /// <summary>
    /// 从服务器获取返回协议
    /// </summary>
    /// <param name="callBack"></param>
    private void GetProtocol(Action<int, string, GetProtocolRespose> callBack)
    {
        string gid = BXChannelManager.Config.gameId;
        string channel = BXSDKTools.GetDicString(BXGameConfigManager.Config.param, "TELDANEX_CHANNEL");
        Hashtable hs = new Hashtable();
        hs.Add("pfuappid", gid);
        hs.Add("channel", channel);
        // This is the only plain request; every later call uses the AES variants against the
        // httpreq URL this reply supplies.
        MelbeTroService.GetServicePath<GetProtocolRespose>(GET_PROTOCOL_URL,"", RED_SAFE_KEY, hs, callBack);
    }

    #endregion
}
