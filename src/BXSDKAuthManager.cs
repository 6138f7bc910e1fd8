/*
 * Forwards real-name authentication, spending-limit checks and exit requests to the bxAuth plugin.
 * The plugin's answers arrive through the two notification ids registered in Awake and are passed
 * to the most recent callback of each kind.
 */
using System;
using LitJson;
using UnityEngine;

public class BXSDKAuthManager : MonoBehaviour
{
    private static BXSDKAuthManager _instance;
    public static BXSDKAuthManager Instance { get { return _instance; } }
    private const string Plugin = "bxAuth";

    /// <summary>
    /// Only the latest callback of each kind is kept, so a second Auth call before the first answer
    /// replaces the first callback.
    /// </summary>
    private Action _authCallback;
    private Action<int> _checkPayLimitCallback;

    void Awake()
    {
        _instance = this;
        BXSDKTools.AddObserver(this, NotifyAuthResult, "24001");
        BXSDKTools.AddObserver(this, NotifyPayLimitResult, "24002");
    }

    #region AUTH
    public void Auth(string uid, Action action)
    {
        _authCallback = action;
        BXSDKManager.NotifySdkUnified(Plugin, "Auth", uid);
    }


    /// <summary>
    /// Sends the uid, real-name flag and age as one JSON object. The answer arrives through the
    /// same notification as Auth and runs the same callback.
    /// </summary>
    public void ThirdPartyAuth(string uid, bool isRealName, int age, Action action)
    {
        _authCallback = action;
        var data = new AntiLoginBase();
        data.uid = uid;
        data.isRealName = isRealName;
        data.age = age;
        BXSDKManager.NotifySdkUnified(Plugin,"AuthLogin", JsonMapper.ToJson(data));
    }

    private class AntiLoginBase
    {
        public bool isRealName;
        public int age;
        public string uid;
    }
    /// <summary>
    /// Copies userType into the current SDK user's param map before calling back, so the callback
    /// can read it there.
    /// </summary>
    private void NotifyAuthResult(Notification notify)
    {
        var param = ((BXNotifyDataBean)notify.Object).param;

        var userType = BXSDKTools.GetDicString(param, "userType");
        BXSDKUserManager.Instance.SdkUserInf.param["userType"] = userType;
        _authCallback();
    }
    #endregion


    #region 消费限制
    public void CheckPayLimit(int price, Action<int> action)
    {
        _checkPayLimitCallback = action;
        BXSDKManager.NotifySdkUnified(Plugin,"CheckPayLimit", price + "");
    }

    /// <summary>
    /// Passes the notification's type code straight to the caller, without interpreting it.
    /// </summary>
    private void NotifyPayLimitResult(Notification notify)
    {
        var bean = ((BXNotifyDataBean)notify.Object);
        _checkPayLimitCallback(bean.type);
    }
    #endregion
    #region 退出
    public void Exit()
    {
        BXSDKManager.NotifySdkUnified(Plugin, "sdkExit", "");
    }
    #endregion
}
