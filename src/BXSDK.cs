using System.Collections.Generic;
using System;
using UnityEngine;
using LitJson;


/// <summary>
/// 包含所有 SDK支持的方法
/// </summary>
public static class BXSDK {

    #region 支付
    /// <summary>
    /// 官方支付
    /// </summary>
    /// <param name="orderParam">支付参数</param>
    /// <param name="piece">0为原价，</param>
    public static void PayItem(OnBXSDKPayDelegate callback, string uid, string payName, Dictionary<string, string> orderParam = null, float piece = 0)
    {

        if (BXSDKPayManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("BuyItem:BXSDKPayManager is null");
            return;
        }

        BXSDKPayManager.Instance.PayItem(callback, uid, payName, orderParam, piece);
    }

    /// <summary>
    /// 检测订单漏单
    /// </summary>
    public static void CheckOrderLeak(OnBXSDKPayDelegate callback)
    {
        if (BXSDKPayManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("BuyItem:BXSDKPayManager is null");
            return;
        }
        BXSDKPayManager.Instance.CheckOrderLeak(callback);
    }
    /// <summary>
    /// 恢复购买
    /// </summary>
    public static void RestorePurchase(OnRestorePurchaseDelegate callback)
    {
        if (BXSDKPayManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("RestorePurchase:BXSDKPayManager is null");
            return;
        }

        BXSDKPayManager.Instance.RestorePurchase(callback);
    }

    /// <summary>
    /// 查询包月
    /// </summary>
    public static void CheckMonthlyConsumption(OnBXSDKPayDelegate callback, string uid, string payName, Dictionary<string, string> orderParam = null, float piece = 0)
    {
        if (BXSDKPayManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("CheckMonthlyConsumption:BXSDKPayManager is null");
            return;
        }

        BXSDKPayManager.Instance.CheckMonthlyConsumption(callback, uid, payName, orderParam, piece);
    }

    /// <summary>
    /// 订购包月
    /// </summary>
    public static void OrderMonthlyConsumption(OnBXSDKPayDelegate callback, string uid, string payName, Dictionary<string, string> orderParam = null, string cost = "0")
    {
        if (BXSDKPayManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("OrderMonthlyConsumption:BXSDKPayManager is null");
            return;
        }

        BXSDKPayManager.Instance.OrderMonthlyConsumption(callback, uid, payName, orderParam, cost);
    }
    #endregion

    #region 用户登录

    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="version">版本号</param>
    public static void Login(OnBXSDKLoginDelegate callback, string version = "1.0.0")
    {

        if (BXSDKUserManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("Login:BXSDKUserManager is null");
            return;
        }

        BXSDKUserManager.Instance.Login(callback, version);
    }

    /// <summary>
    /// 注册
    /// </summary>
    public static void AccRegister(OnBXSDKAccountDelegate callback,string userName,string password,string repassword, string version = "1.0.0")
    {
        if (BXSDKAccountManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("Login:BXSDKUserManager is null");
            return;
        }
        BXSDKAccountManager.Instance.Register(callback,  userName,  password, repassword , version);
    }

    /// <summary>
    /// 账密登录
    /// </summary>
    public static void AccLogin(OnBXSDKAccountDelegate callback, string userName, string password)
    {
        if (BXSDKAccountManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("Login:BXSDKUserManager is null");
            return;
        }
        BXSDKAccountManager.Instance.Login(callback, userName, password);
    }

    /// <summary>
    ///  领取激活码 
    /// </summary>
    public static void GetCodeGift(OnBXSDKGiftCodeDelegate  callback, string code)
    {
        if (BXSDKUserManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("GetCodeGift:BXSDKUserManager is null");
        }
        BXSDKGiftManager.Instance.GetCodeGift(callback, code);
    }
    #endregion

    #region 图片上传
    /// <summary>
    /// 保存手机照片
    /// </summary>
    public static void SavePhonePhoto(OnBXSDKDelegate callback, bool isCamera, int width, int height, string saveName)
    {
        BXSDKLogUtil.DebugForceLog("not install bxPhotoOss plugin");
    }
    /// <summary>
    /// 上传文件
    /// </summary>
    public static void UploadingFromLocal(OnBXSDKDelegate callback, string uid, string fileName, string serverPath)
    {
        BXSDKLogUtil.DebugForceLog("not install bxPhotoOss plugin");
    }
    
    /// <summary>
    /// 下载文件
    /// </summary>
    public static void DownloadFromLocal(OnBXSDKOssDelegate callback, string uid, Dictionary<string, string> fileNames, string serverPath)
    {
        BXSDKLogUtil.DebugForceLog("not install bxPhotoOss plugin");
    }
    #endregion

    #region 版本更新
    /// <summary>
    /// 获取版本信息
    /// </summary>
    public static void GetVersion(OnBXVersionDelegate callback)
    {
        BXSDKVersionManager.Instance.GetNewVersion(callback);
    }
    #endregion

    #region 手机提示

    public static void ToastPhoneText(string showText)
    {
        BXSDKGlobalManager.Instance.MakeText(showText);
    }

    public static void AlertDialog(OnBXSDKDelegate del, string message, string continueName, string cancelName, string title = "", bool showAppIcon = false)
    {
        BXSDKGlobalManager.Instance.AlertDialog(del, message, continueName, cancelName, title, showAppIcon);
    }
    #endregion

    #region 获取用户信息
    /// <summary>
    /// 获取用户信息
    /// </summary>
    public static BXUserInfo GetUserInf()
    {
        if (BXSDKUserManager.Instance == null)
        {

            BXSDKLogUtil.DebugForceLog("GetUserInf:BXSDKUserManager is null");
            return null;
        }


        if (BXSDKUserManager.Instance.SdkUserInf == null)
        {
            BXSDKUserManager.Instance.SdkUserInf = new BXUserInfo();
            BXSDKUserManager.Instance.SdkUserInf.uid = "NotNetwork";
            BXSDKUserManager.Instance.SdkUserInf.param = new Dictionary<string, string>();
        }

        return BXSDKUserManager.Instance.SdkUserInf;
    }
    /// <summary>
    /// 获取账户信息
    /// </summary>
    public static BXSDKAccountCacheInfo GetAccountCacheInf()
    {
        if (BXSDKAccountManager.Instance == null)
        {
            BXSDKLogUtil.DebugForceLog("GetAccountCacheInf:BXSDKAccountManager is null");
            return null;
        }

        return BXSDKAccountManager.Instance.UserCacheInf;

    }
    
    public static string GetHeadPath(string uid)
    {
        return BXChannelManager.Config.gameId + "_" + BXChannelManager.Config.channel + "_head_" + uid + ".png";
    }

    /// <summary>
    /// 清空账户信息
    /// </summary>
    public static void ClearUserCacheInf()
    {
        BXSDKUserManager.Instance.ClearCacheInf();
    }

    #endregion

    #region 日期管理
    /// <summary>
    /// 是不是第二天
    /// </summary>
    public static bool CheckNextDate()
    {
        return BXDateManager.Instance.CheckNextDate();
    }

    #endregion

    #region 在线功能

    public static void RequestOLParameter(Action<int, string> callBack)
    {
        TeldanexManager.Instance.RequestParameter(callBack);
    }

    public static int GetOLIntParameter(string key)
    {
        return TeldanexManager.Instance.GetParameter(key);
    }

    public static string GetOLStrParameter(string key)
    {
        return TeldanexManager.Instance.GetStringParameter(key);
    }
    #endregion

    #region 隐私协议

    public static void ShowUserAgreement()
    {
#if UNITY_IOS

#else
        BXSDKManager.NotifySdkUnified("bxPermission", "showUserAgreement","");
#endif
    }
    public static void ShowPrivacy()
    {
#if UNITY_IOS
#else
        BXSDKManager.NotifySdkUnified("bxPermission", "showPrivacy","");
#endif
    }
    #endregion

    #region 渠道专属功能

    /// <summary>
    /// oppo评论
    /// </summary>
    public static void OpenChannelComment()
    {
    }


    #endregion

    #region 移动端功能
    /// <summary>
    /// 震动
    /// </summary>
    /// <param name="time">单位毫秒</param>
    public static void Vibrate(int time)
    {
        BXSDKManager.VibrateController(0, time);

    }

    #endregion
}
