/*
 * Singleton that owns interfaces and windows through the base registries and keeps a history of
 * interface ids, whose last entry is the current one. ShowIF appends an id and opens it, unless
 * AutoChangeSceneDelegate claims the change; opening reuses a registered interface or creates one,
 * and BackInterface pops the history. Windows are built by reflection from their table row name
 * and registered with FUIEventManager. Update is an endless iterator that forwards joystick input
 * each step.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class FUIManager : FUIManagerBase<FUIManager>
{
    private OpenInterfaceDefDel _closeInterfaceDel;
    public OpenInterfaceDefDel CloseInterfaceDel { get { return _closeInterfaceDel; } set { _closeInterfaceDel = value; } }

    private OpenInterfaceDefDel _openInterfaceDel;

    public OpenInterfaceDefDel OpenInterfaceDel { get { return _openInterfaceDel; } set { _openInterfaceDel = value; } }

    public delegate void OpenInterfaceDefDel(FUIInterfaceId fid);

    private AutoChangeSceneDel _autoChangeSceneDelegate;

    public AutoChangeSceneDel AutoChangeSceneDelegate { get { return _autoChangeSceneDelegate; } set { _autoChangeSceneDelegate = value; } }

    public delegate bool AutoChangeSceneDel(FUIInterfaceId fid);

    private ContinueCustomEventDel _callCustomEvent;

    public ContinueCustomEventDel CallCustomEvent { get { return _callCustomEvent; } set { _callCustomEvent = value; } }

    public delegate void ContinueCustomEventDel(UIBtnEventPO po);

    /// <summary>
    /// ShowIF always appends, so the same id can appear several times.
    /// </summary>
    public List<FUIInterfaceId> _lastInterfaceId = new List<FUIInterfaceId>();
    /// <summary>
    /// Window rows keyed by name; Add throws on a duplicate name in the table.
    /// </summary>
    private Dictionary<string, UIWindowPO> windowPo = new Dictionary<string, UIWindowPO>();


    public FUIManager()
    {
        Dictionary<int, UIWindowPO>.ValueCollection allPo = PropertyManager.GetDic<UIWindowPO>().Values;

        foreach (UIWindowPO po in allPo)
        {
            windowPo.Add(po.name, po);
        }
    }

    public UIWindowPO GetWindowByName(string name)
    {
        UIWindowPO po = null;
        windowPo.TryGetValue(name, out po);
        return po;
    }

    //最新界面
    private void AddLastInterface(FUIInterfaceId id)
    {
        _lastInterfaceId.Add(id);
    }

    public void ClearLastInterface()
    {
        _lastInterfaceId.Clear();
    }

    public void AddCustomLastInterfaceId(FUIInterfaceId id)
    {
        AddLastInterface(id);
    }

    public FUIInterfaceId GetCurInterface()
    {
        if (_lastInterfaceId.Count == 0)
        {
            return FUIInterfaceId.InterfaceId_Invaild;
        }
        // Empty history yields InterfaceId_Invaild rather than throwing.
        return _lastInterfaceId[_lastInterfaceId.Count - 1];
    }

    public FUIInterfaceId GetLastInterface()
    {
        int count = _lastInterfaceId.Count;
        if (count < 2)
        {
            return FUIInterfaceId.InterfaceId_Invaild;
        }
        // With history [A, B, C] this returns B.
        return _lastInterfaceId[count - 2];
    }

    public void BackInterface()
    {
        int count = _lastInterfaceId.Count;
        if (count < 2)
        {
            return;
        }
        FUIInterfaceId curId = GetCurInterface();
        FUIInterfaceId id = GetLastInterface();
        // With [A, B, C]: C is removed and hidden, then B is opened; B stays on the history and is
        // not pushed again.
        _lastInterfaceId.RemoveAt(count - 1);

        HideInterface(curId);
        AutoChangeSceneInterface(id);
    }

    private void AutoChangeSceneInterface(FUIInterfaceId typeId, object obj = null)
    {
        if (_autoChangeSceneDelegate != null)
        {
            // A true result means the delegate handled the change, so OpenInterface is skipped;
            // the id is already in the history.
            if (_autoChangeSceneDelegate(typeId))
            {
                return;
            }
        }
        OpenInterface(typeId, obj);
    }

    public void AutoForceOpenInterface(FUIInterfaceId typeId)
    {
        // Unlike ShowInterface, this bypasses AutoChangeSceneDelegate.
        AddLastInterface(typeId);
        OpenInterface(typeId);
    }

    private void OpenInterface(FUIInterfaceId typeId, object obj = null)
    {
        if (IsShowInterface(typeId))
        {
            InitInterface(GetInterface(typeId));
        }
        else
        {
            CreateInterface(typeId, obj);
        }

        // Fires on both paths, including when CreateInterface returned early for a missing row.
        if (_openInterfaceDel != null)
        {
            _openInterfaceDel(typeId);
        }
    }

    public static void ShowIF(FUIInterfaceId typeId, object obj = null) { Instance().ShowInterface(typeId, obj); }

    public static void HideIF(FUIInterfaceId typeId) { Instance().HideInterface(typeId); }

    public static void DisposeIF(FUIInterfaceId typeId) { Instance().DisposeInterface(typeId); }

    public static T GetIFById<T>(FUIInterfaceId typeId) where T : FUIInterfaceBase { return Instance().GetInterfaceById<T>(typeId); }

    private void ShowInterface(FUIInterfaceId typeId, object obj = null)
    {
        // The id is pushed before opening, so the delegate and GetCurInterface already see it.
        AddLastInterface(typeId);
        AutoChangeSceneInterface(typeId, obj);
    }

    private void HideInterface(FUIInterfaceId typeId)
    {
        if (IsShowInterface(typeId))
        {
            FUIInterfaceBase intf = GetInterface(typeId);
            // Hiding keeps it registered, so the next open goes through InitInterface.
            intf.HideInterface();
            if (CloseInterfaceDel != null)
            {
                CloseInterfaceDel(typeId);
            }
        }
        else
        {
            DebugInterfaceLog(typeId, "未找到需要隐藏的Interface");
        }
    }

    private void DisposeInterface(FUIInterfaceId typeId)
    {
        if (IsShowInterface(typeId))
        {
            FUIInterfaceBase intf = GetInterface(typeId);
            intf.DisposeInterface();
            // Removal makes the next open create a fresh instance.
            RemoveInterface(typeId);
            if (CloseInterfaceDel != null)
            {
                CloseInterfaceDel(typeId);
            }
        }
        else
        {
            DebugInterfaceLog(typeId, "未找Interface");
        }
    }

    private void CreateInterface(FUIInterfaceId typeId, object obj = null)
    {
        UIInterfacePO po = PropertyManager.GetValue<UIInterfacePO>((int)typeId);

        if (po == null)
        {
            Debug.LogError("type:" + typeId + ",未找到表设置 | " + (int)typeId);
            return;
        }

        // Always the base class; Po is set before Awake because Awake reloads the row by id, and
        // registration happens only after Start.
        FUIInterfaceBase intf = new FUIInterfaceBase();

        intf.Po = po;
        intf.param = obj;
        intf.Awake();
        intf.Start(null);
        AddInterface(typeId, intf);
    }

    private void InitInterface(FUIInterfaceBase intf)
    {
        intf.UpdateWindowsActivity();
        intf.OnStart();
    }

    public T GetInterfaceById<T>(FUIInterfaceId typeId) where T : FUIInterfaceBase
    {
        FUIInterfaceBase intf = GetInterface(typeId);
        if (intf != null)
        {
            // The cast throws InvalidCastException when the stored object is not a T.
            return (T)intf;
        }
        return null;
    }

    public FUIWindowBase ShowWindow(FUIWindowId id, int childIndex = -1, object param = null)
    {
        if (IsBeWindow(id))
        {
            // Returns null for an existing window; FUIInterfaceBase.ShowWindows relies on this to
            // avoid duplicate children.
            InitWindow(GetWindow(id), childIndex);
            return null;
        }

        return CreateWindow(id, childIndex, param);
    }

    public void HideWindow(FUIWindowId id)
    {
        if (IsBeWindow(id))
        {
            FUIWindowBase window = GetWindow(id);
            window.HideWindow();
        }
        else
        {
            DebugWindowLog(id, "隐藏时未找Window");
        }
    }

    public void DisposeWindows(FUIWindowId id)
    {
        if (IsBeWindow(id))
        {
            FUIWindowBase window = GetWindow(id);
            window.DisposeWindow();
            RemoveWindow(id);
        }
        else
        {
            DebugWindowLog(id, "销毁时未找Window");
        }
    }

    private FUIWindowBase CreateWindow(FUIWindowId id, int childIndex, object param = null)
    {
        UIWindowPO po = PropertyManager.GetValue<UIWindowPO>((int)id);

        BindingFlags bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        // A missing row throws NullReferenceException on po.name; the found type must have a
        // static parameterless CreateWindow.
        FUIWindowBase window = (FUIWindowBase)FUIWindowType(po.name).GetMethod("CreateWindow", bf).Invoke(null, null);
        // Registered with the event manager before buttons are added, since RegisterBtn needs the
        // root mapping.
        FUIEventManager.Instance().RegisterWindow(window);

        window.Id = id;
        window.WindowPO = po;
        window.param = param;
        window.Awake();
        window.SetChildIndex(childIndex);
        window.InitOnAwake();
        window.SetSortingOrder(po.sortingOrder);
        // Added to the registry before Start, so code run in Start can find the window by id.
        AddWindow(id, window);
        window.GetFuiWindow().MakeFullScreen();
        window.Start();
        return window;
    }

    public static System.Type FUIWindowType(string poName)
    {
        System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        // Name "Bag" becomes "FUIWindow_BagVO"; only the executing assembly is searched, and
        // GetType returns null when absent.
        string typeName = "FUIWindow_" + poName + "VO";
        return myAssembly.GetType(typeName);
    }

    private void InitWindow(FUIWindowBase window, int childIndex)
    {
        window.SetChildIndex(childIndex);
        // A shown window is refreshed with ReShow; a hidden one is shown and gets OnStart.
        if (window.IsShow())
        {
            window.ReShow();
        }
        else
        {
            window.ShowWindow();
            window.OnStart();
        }
    }

    public T GetWindowById<T>(FUIWindowId id) where T : FUIWindowBase
    {
        FUIWindowBase window = GetWindow(id);
        if (window != null)
        {
            return (T)window;
        }
        return null;
    }

    public void ContinueCustomEvent(UIBtnEventPO po, FUIEventCallBack callback)
    {
        // The button's delegate runs before the global hook, and must not be null.
        callback.del(callback);

        if (_callCustomEvent != null)
        {
            _callCustomEvent(po);
        }
    }


    public void DisposeAllInterface()
    {
        // Disposes each interface but leaves the registries and history untouched.
        foreach (FUIInterfaceBase intf in _allInterface.Values)
        {
            intf.DisposeInterface();
        }

    }
    public void DisposeAllWindow()
    {
        foreach (FUIWindowBase window in _allWindow.Values)
        {
            window.DisposeWindow();
        }

    }

    public IEnumerator Update()
    {
        while (true)
        {
            UpdateJoystick();
            // Each resumption of the iterator runs one joystick update.
            yield return 0;
        }
    }

    void UpdateJoystick()
    {
        // An open popup that takes joystick input has priority over all interfaces.
        if (FUIPopupManager.Instance().IsPopupJoystick())
        {
            return;
        }
        FUIInterfaceId id = FUIManager.Instance().GetCurInterface();
        FUIInterfaceBase intf = FUIManager.Instance().GetInterfaceById<FUIInterfaceBase>(id);
        if (intf == null)
        {
            return;
        }

        if (intf.UpdateJoystick())
        {
            return;
        }
        // The fallback loop visits every interface in dictionary order, including the current one
        // again, and stops at the first that handles input.
        foreach (FUIInterfaceBase item in FUIManager.Instance().AllInterface.Values)
        {
            if (item.UpdateJoystick())
            {
                return;
            }
        }
    }

}
