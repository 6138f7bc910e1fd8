/// <summary>
/// 插件 /渠道包 返回内容
/// </summary>
public class BXNotifyConfig {
    //组件 支持的接口 (接口类名)
    public const string PLUGIN_CHANNEL_SDK = "ChannelSdk";
    /// <summary>
    /// 插件-OSS云
    /// </summary>
    public const string PLUGIN_BX_PHOTO_SDK = "bxPhotoOss";
    public const string PLUGIN_BX_GLOBAL_SDK = "bxGlobal";

    //组件 接口返回数据Id （方法返回Id）

    #region Channel
    /// <summary>
    ///  渠道的登录接口
    /// </summary>
    public const string NOTIFY_DATA_ID_LOGIN = "1001";
    /// <summary>
    /// 渠道支付接口
    /// </summary>
    public const string NOTIFY_DATA_ID_PAY = "1002";

    /// <summary>
    /// 渠道退出接口 
    /// </summary>
    public const string NOTIFY_DATA_ID_EXIT = "1003";

    /// <summary>
    /// 渠道检测漏单接口 
    /// </summary>
    public const string NOTIF_DATA_ID_CHECK_ORDERLEAK = "1102";

    /// <summary>
    /// 渠道恢复购买 
    /// </summary>
    public const string NOTIF_DATA_ID_RESTORE_PURCHASE = "1103";


    /// <summary>
    /// 激活推广任务
    /// </summary>
    public const string NOTIFY_DATA_ID_ACTIVITY_GAME = "11001";

    /// <summary>
    /// 移动专属功能1:打开登陆弹窗
    /// </summary>
    public const string NOTIFY_DATA_ID_OPEN_LOGIN_DIALOG = "11002";
    #endregion


    #region 内置插件功能

    /// <summary>
    /// 回调数据，插件-OSS
    /// </summary>
    public const string NOTIFY_DATA_ID_PLUGIN_OSS_PHOTO = "21001";

    /// <summary>
    /// 回调数据，插件-GLOBAL
    /// </summary>
    public const string NOTIFY_DATA_ID_PLUGIN_GLBOAL_ALERTDIALOG = "22001";

    /// <summary>
    /// 回调数据，插件-AD 展示广告接口
    /// </summary>
    public const string NOTIFY_DATA_ID_PLUGIN_AD_SHOW = "23001";

    /// <summary>
    /// 回调数据，插件-AD 预
    /// </summary>
    public const string NOTIFY_DATA_ID_PLUGIN_AD_PREPARE = "23002";


    public const string NOTIF_DATA_ID_PLUGIN_AD_CLOSE_INTERSTITIAL = "23003";

    ///<summary>
    ///回调数据，播放视频 
    ///</summary>
    public const string NOTIF_DATA_ID_VIDEO_PLAY = "23004";

    /// <summary>
    /// 回调数据，预留日后实名认证
    /// </summary>
    public const string NOTIF_DATA_ID_PLUGIN_AUTH = "24001";

    /// <summary>
    /// 实名认证检查剩余游戏时长
    /// </summary>
    public const string NOTIF_DATA_ID_PLUGIN_CHECK_LIMIT = "24002";


    #endregion


    //组件 接口返回数据type 
    /// <summary>
    /// 失败
    /// </summary>
    public const int UNIFIED_FAIL = 0;
    /// <summary>
    /// 成功
    /// </summary>
    public const int UNIFIED_SUCCESS = 1;

    /// <summary>
    /// 取消
    /// </summary>
    public const int UNIFIED_CANCEL = 2;
    /// <summary>
    /// 退出
    /// </summary>
    public const int UNIFIED_EXIT = 99;
    /// <summary>
    /// 正在处理中 
    /// </summary>
    public const int UNIFIED_PROCESSED = 66;

    //渠道包功能 调研

    public const string SDK_METHOD_PAY = "pay";

    public const string SDK_METHOD_EXIT = "sdkExit";

    public const string SDK_METHOD_AD = "showAd";

    public const string SDK_CHECK_NOTIF_CHECK_ORDERLEAK = "checkOrderLeak";

    public const string SDK_METHOD_DELETE_IOS_RECEIPT = "delateReceipt";

    public const string SDK_METHOD_RESPTRE_PURCHASE = "RestorePurchase";

    public const string SDK_METHOD_OPENCAMPAIGN = "openCampaign";

    public const string SDK_METHOD_CHECK_MONTHLY_CONSUMPTION = "checkMonthlyConsumption";

    public const string SDK_METHOD_ORDER_MONTHLY_CONSUMPTION = "orderMonthlyConsumption";

    public const string SDK_METHOD_YIDONG_OPEN_LOGIN_DIALOG = "openLoginDialog";

    public const string SDK_METHOD_LOGIN_SDK = "loginSdk";
    public const string SDK_GET_USER_CODE = "getUserCode";


    //插件-OSS 功能

    /// <summary>
    /// 相册拿头像
    /// </summary>
    public const string SDK_PLUGIN_METHOD_GET_PHONE_PHOTO = "getPhonePhoto";
    /// <summary>
    /// 相机拿头像
    /// </summary>
    public const string SDK_PLUGIN_METHOD_GET_CAMERA_PHOTO = "getCameraPhoto";


    /// <summary>
    /// 显示安卓Toast
    /// </summary>
    public const string SDK_PLUGIN_METHOD_TOAST = "toast";

    /// <summary>
    /// 弹窗
    /// </summary>
    public const string SDK_PLUGIN_METHOD_ALERT_DIALOG = "alertDialog";



    #region  回传参数
    // 定义 配置 的键值

    /// <summary>
    /// 支付参数 bxCustomInfo 
    /// </summary>
    public const string NOTIFY_DATA_KEY_PAYNAME = "payName";
    /// <summary>
    /// 支付参数 bxCustomInfo 自定义描述
    /// </summary>
    public const string NOTIFY_DATA_KEY_DESC = "desc";

    /// <summary>
    /// 支付参数 bxCustomInfo 自定义账户属性
    /// </summary>
    public const string NOTIFY_DATA_KEY_USER = "user";
    /// <summary>
    /// 支付参数 bxCustomInfo 自定义价格
    /// </summary>
    public const string BX_PAY_CUSTOM_PRICE = "price";
    /// <summary>
    /// 返回参数处理类型 
    /// </summary>
    public const string BX_INF_HANDLER_NAME = "handlerName";

    /// <summary>
    /// 用户信息 昵称
    /// </summary>
    public const string USER_INFO_NICKNAME = "nickName";
    /// <summary>
    /// 用户信息 性别
    /// </summary>
    public const string USER_INFO_GENDER = "gender";
    /// <summary>
    /// 用户信息 头像
    /// </summary>
    public const string USER_INFO_HEAD_PHOTO = "headphoto";
    /// <summary>
    /// 用户信息 省份
    /// </summary>
    public const string USER_INFO_PROVINCE = "province";
    /// <summary>
    /// 用户信息 城市
    /// </summary>
    public const string USER_INFO_CITY = "city";
    /// <summary>
    /// 用户信息 国家
    /// </summary>
    public const string USER_INFO_COUNTRY = "Country";
    /// <summary>
    /// 用户信息 签名
    /// </summary>
    public const string USER_INFO_SIGNATURE = "signature";
    /// <summary>
    /// 用户信息 称号
    /// </summary>
    public const string USER_INFO_TITLE = "title";
    /// <summary>
    /// 用户信息 星级
    /// </summary>
    public const string USER_INFO_STAR_LEVEL = "starlevel";
    /// <summary>
    /// 用户信息 用户类型
    /// </summary>
    public const string USER_INFO_AUTH_USERTYPE = "userType";



    #endregion
}
