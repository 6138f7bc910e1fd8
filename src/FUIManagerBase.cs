/*
 * Generic singleton base holding registries of windows and interfaces, each kept as a dictionary
 * by id plus a list in insertion order. Add and remove update both containers; lookups by id scan
 * the list, interface presence checks the dictionary and window presence scans the list. Static
 * helpers format log lines for ids.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// T is the derived manager itself, so Instance() returns the concrete type.
/// </summary>
public class FUIManagerBase<T> : SingleBase<T> where T : FUIManagerBase<T>, new()
{

    /// <summary>
    /// Kept in step with _windowsList by AddWindow and RemoveWindow.
    /// </summary>
    protected Dictionary<FUIWindowId, FUIWindowBase> _allWindow = new Dictionary<FUIWindowId, FUIWindowBase>();

    private List<FUIWindowBase> _windowsList = new List<FUIWindowBase>();

    protected Dictionary<FUIInterfaceId, FUIInterfaceBase> _allInterface = new Dictionary<FUIInterfaceId, FUIInterfaceBase>();

    public Dictionary<FUIInterfaceId, FUIInterfaceBase> AllInterface { get { return _allInterface; } }

    private List<FUIInterfaceBase> _interfaceList = new List<FUIInterfaceBase>();

    /// <summary>
    /// 获取interface
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    protected virtual FUIInterfaceBase GetInterface(FUIInterfaceId typeId)
    {
        // Linear scan; returns the first list entry with that id, or null.
        for (int i = 0; i < _interfaceList.Count; i++)
        {
            if (_interfaceList[i].InterFaceId == typeId)
            {
                return _interfaceList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 界面是否在现实队列中
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public virtual bool IsShowInterface(FUIInterfaceId typeId)
    {
        if (_allInterface.ContainsKey(typeId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 添加界面到显示队列
    /// </summary>
    /// <param name="typeId"></param>
    /// <param name="intf"></param>
    protected virtual void AddInterface(FUIInterfaceId typeId, FUIInterfaceBase intf)
    {
        // Dictionary.Add throws on a duplicate id before the list is touched, so the list never
        // gets a second entry with that id.
        _allInterface.Add(typeId, intf);
        _interfaceList.Add(intf);
    }

    /// <summary>
    /// 移除显示队列
    /// </summary>
    /// <param name="typeId"></param>
    protected virtual void RemoveInterface(FUIInterfaceId typeId)
    {
        _allInterface.Remove(typeId);
        // Removes only the first list match, mirroring the single dictionary entry.
        for (int i = 0; i < _interfaceList.Count; i++)
        {
            if (_interfaceList[i].InterFaceId == typeId)
            {
                _interfaceList.Remove(_interfaceList[i]);
                return;
            }
        }
    }

    /// <summary>
    /// 获取Window
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    protected virtual FUIWindowBase GetWindow(FUIWindowId id)
    {
        for (int i = 0; i < _windowsList.Count; i++)
        {
            if (_windowsList[i].Id == id)
            {
                return _windowsList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 添加窗口到显示对列
    /// </summary>
    /// <param name="typeId"></param>
    /// <param name="window"></param>
    protected virtual void AddWindow(FUIWindowId typeId, FUIWindowBase window)
    {
        _allWindow.Add(typeId, window);
        _windowsList.Add(window);
    }

    /// <summary>
    /// 移除显示对列
    /// </summary>
    /// <param name="typeId"></param>
    protected virtual void RemoveWindow(FUIWindowId typeId)
    {
        _allWindow.Remove(typeId);
        for (int i = 0; i < _windowsList.Count; i++)
        {
            if (_windowsList[i].Id == typeId)
            {
                _windowsList.Remove(_windowsList[i]);
                return;
            }
        }
    }
    /// <summary>
    /// 界面是否在显示对列中
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    protected virtual bool IsBeWindow(FUIWindowId typeId)
    {
        // Checks the list rather than _allWindow; both hold the same ids while all changes go
        // through AddWindow and RemoveWindow.
        for (int i = 0; i < _windowsList.Count; i++)
        {
            if (_windowsList[i].Id == typeId)
            {
                return true;
            }
        }
        return false;
    }

    public static void DebugInterfaceLog(FUIInterfaceId typeId, string content)
    {
        if (typeId == FUIInterfaceId.InterfaceId_Invaild)
        {
            Debug.Log("未定义Interface!" + typeId + "|" + content);
            return;
        }
        // Produces "content|Name|number", the enum name followed by its integer value.
        Debug.Log(content + "|" + typeId + "|" + (int)typeId);
    }

    public static void DebugWindowLog(FUIWindowId id, string content)
    {
        if (id == FUIWindowId.WindowId_Invaild)
        {
            Debug.Log("未定义Interface!" + id + "|" + content);
            return;
        }
        Debug.Log(content + "|" + id + "|" + (int)id);
    }
}
