/*
 * Shared FairyGUI enums for event kinds with spaced values and for interface ids, plus
 * CustomEventDelegate, which takes an FUIEventCallBack.
 */
using UnityEngine;

public enum FUIEventType
{
    InInterface = 1,            //界面内接受消息
    Custom = 10,                //自定义消息
    BackSpace = 110,            //安卓手机返回键
}

public delegate void CustomEventDelegate(FUIEventCallBack callBack);

public enum FUIInterfaceId
{
    /// <summary>
    /// Zero marks no interface, and the ids skip 1 to 7 and 15.
    /// </summary>
    InterfaceId_Invaild = 0,
    AutoTip = 8,                //自动提示
    Wait = 9,                   //等待界面
    Cover = 10,
    MoneyMain = 11,
    Chat = 12,                  //聊天界面
    Main = 13,                  //主界面
    Battle = 14,                //战斗
    WaitControl = 16,           //等待隐藏
}
