/*
 * A single MonoBehaviour front for online parameters, the game-box list and server time. Awake
 * publishes the component as Instance and adds the three worker components to the same GameObject.
 * Instance is therefore null before Awake runs. Every method here only forwards to one of those
 * workers.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using UnityEngine;

public class TeldanexManager : MonoBehaviour
{

    public const int SWITCH_ON = 1;
    public const int SWITCH_OFF = 0;
    private static TeldanexManager _instance;
    public static TeldanexManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private TeldanexOLParameter _olparameter;
    private TeldanexBoxList boxList;
    private TeldanexServiceTime timeMgr;
    

    void Awake()
    {
        // Whichever component wakes last becomes Instance, since each Awake overwrites this
        // reference.
        _instance = this;
        _olparameter = gameObject.AddComponent<TeldanexOLParameter>();
        boxList = gameObject.AddComponent<TeldanexBoxList>();
        timeMgr = gameObject.AddComponent<TeldanexServiceTime>();
    }

    public DateTime GetServiceTime() {
        return timeMgr.GetServiceTime();
    }

    /// <summary>
    /// 昨天的时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetYesterdayTime() {
        return timeMgr.GetYesterdayTime();
    }

    /// <summary>
    /// The callback receives 1 or 0 with a description. GetParameter and GetStringParameter return
    /// fallback values until this request succeeds.
    /// </summary>
    public void RequestParameter(System.Action<int, string> callBack) {
        _olparameter.GetOlParameter(callBack);
    }

    /// <summary>
    /// Returns -1 when the key is missing, empty or not an integer.
    /// </summary>
    public int GetParameter(string key) {
        return _olparameter.GetIntParameter(key);
    }

    public string GetStringParameter(string key) {
        return _olparameter.GetStringParameter(key);
    }

    public bool IsOLParamSucceed() {
        return _olparameter.isOlSucceed;
    }

    /// <summary>
    /// 获取更多游戏搭乘
    /// </summary>
    public void GetTeldanexGameBox(Action<int> callback)
    {
        boxList.Connect(callback);

    }

    public List<TeldanexBoxList.TeldanexBoxListData> GetMoreGameList() {
        return boxList.GetMoreGameListData();
    }

    public void OnJumpAppstore(string jumpUrl) {
        boxList.SendJumpAppstoreMessage(jumpUrl);
    }
}
