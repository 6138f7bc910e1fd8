/*
 * Routes clicks on FairyGUI buttons to actions described by UIBtnEventPO table rows. A window
 * registers its root GObject first; each button registered afterwards is filed under that root's
 * window and its own name, and gets ClickButtonEvent as its click handler. A click or ForceEvent
 * resolves a callback record, finds the row whose window id and event name match it, and
 * dispatches by event type: swap the interface, go back, or run the custom delegate through
 * FUIManager. Lookups by name in ForceEvent search the top popup window first, then the windows of
 * the interfaces.
 */
using System.Collections.Generic;
using FairyGUI;

public class FUIEventManager : SingleBase<FUIEventManager>
{
    /// <summary>
    /// Separates a button name from a list index in forced event names, so "btnOk&amp;2" selects
    /// the third callback registered under "btnOk".
    /// </summary>
    public const char BTN_SPLIT = '&';

    /// <summary>
    /// Maps a window's root GObject, as returned by GetFuiWindow, to its window object;
    /// FindBtnRootWindow results are resolved through this map.
    /// </summary>
    private Dictionary<GObject, FUIWindowBase> _windowRegister = new Dictionary<GObject, FUIWindowBase>();

    /// <summary>
    /// Per window, button name to callback records in registration order; a record's position in
    /// this list is the index that name lookups select by.
    /// </summary>
    private Dictionary<FUIWindowBase, Dictionary<string, List<FUIEventCallBack>>> _btnRegister = new Dictionary<FUIWindowBase, Dictionary<string, List<FUIEventCallBack>>>();

    /// <summary>
    /// Button object to its own record; click dispatch reads only this map.
    /// </summary>
    private Dictionary<GObject, FUIEventCallBack> _btnRegistWindowBase = new Dictionary<GObject, FUIEventCallBack>();

    /// <summary>
    /// Event rows grouped by window id, filled once from the property table.
    /// </summary>
    private Dictionary<FUIWindowId, List<UIBtnEventPO>> _events = new Dictionary<FUIWindowId, List<UIBtnEventPO>>();

    public FUIEventManager()
    {
        // The event table must already be loaded by PropertyManager before the first Instance()
        // call.
        LoadEvent();
    }

    public void LoadEvent()
    {
        Dictionary<int, UIBtnEventPO>.ValueCollection allPo = PropertyManager.GetDic<UIBtnEventPO>().Values;

        foreach (UIBtnEventPO po in allPo)
        {
            FUIWindowId windowId = (FUIWindowId)po.windowId;
            List<UIBtnEventPO> list;
            // Rows of one window share a list, kept in the order the table's values are
            // enumerated.
            if (!_events.TryGetValue(windowId, out list))
            {
                list = new List<UIBtnEventPO>();
                _events[windowId] = list;
            }
            list.Add(po);
        }
    }

    public void RegisterWindow(FUIWindowBase window)
    {
        // Dictionary.Add throws ArgumentException if the same root is registered twice.
        _windowRegister.Add(window.GetFuiWindow(), window);
    }

    public void LogoutWindow(FUIWindowBase window)
    {
        _windowRegister.Remove(window.GetFuiWindow());
    }

    private void RegisterBtn(GObject btn, CustomEventDelegate callBack, int index = 0, object data = null)
    {
        // The ancestor directly under GRoot must be a registered window root, otherwise the button
        // is refused with an error log.
        GObject rootObject = FindBtnRootWindow(btn);
        FUIWindowBase windowObject = null;
        _windowRegister.TryGetValue(rootObject, out windowObject);

        if (windowObject == null)
        {
            UnityEngine.Debug.LogError("Not Register Window | " + rootObject.name);
            return;
        }
        //添加点击事件
        btn.onClick.Add(ClickButtonEvent);
        //尝试得到按钮列表
        Dictionary<string, List<FUIEventCallBack>> btnList = null;
        // The window's name table is created lazily on its first button.
        _btnRegister.TryGetValue(windowObject, out btnList);

        if (btnList == null)
        {
            btnList = new Dictionary<string, List<FUIEventCallBack>>();
            _btnRegister.Add(windowObject, btnList);
        }
        //尝试得到事件列表
        string keyName = btn.name;
        List<FUIEventCallBack> callBackList = null;
        // Buttons sharing a name in one window append to the same list, so the second one is
        // reachable by index 1.
        btnList.TryGetValue(keyName, out callBackList);

        if (callBackList == null)
        {
            callBackList = new List<FUIEventCallBack>();
            btnList.Add(keyName, callBackList);
        }
        //添加回调
        FUIEventCallBack back = new FUIEventCallBack();
        back.windowObject = windowObject;
        back.index = index;
        back.sender = btn;
        back.name = keyName;
        back.del = callBack;
        back.data = data;
        callBackList.Add(back);
        // Add throws ArgumentException for a button object that is already registered.
        _btnRegistWindowBase.Add(btn, back);
    }

    public void ReleseBtn(GObject btn)
    {
        GObject rootObject = FindBtnRootWindow(btn);
        FUIWindowBase windowObject = null;
        _windowRegister.TryGetValue(rootObject, out windowObject);

        if (windowObject == null)
        {
            UnityEngine.Debug.LogError("Not Register Window | " + rootObject.name);
            return;
        }

        Dictionary<string, List<FUIEventCallBack>> btnList = null;
        _btnRegister.TryGetValue(windowObject, out btnList);

        if (btnList == null)
        {
            UnityEngine.Debug.LogError("Not Register btnRegister | " + rootObject.name);
            return;
        }

        string keyName = btn.name;

        List<FUIEventCallBack> callBackList = null;
        btnList.TryGetValue(keyName, out callBackList);

        if (callBackList == null)
        {
            UnityEngine.Debug.LogError("Not Register callBackList | " + rootObject.name);
            return;
        }

        // Only the first record whose sender is this button is removed; later records shift down,
        // so with [a, b, c] releasing a leaves b at index 0.
        for (int i = 0; i < callBackList.Count; i++)
        {
            FUIEventCallBack item = callBackList[i];
            if (item.sender == btn)
            {
                callBackList.Remove(item);
                break;
            }
        }

        // This is reached only when all lookups above succeed; each early return leaves the click
        // handler attached.
        btn.onClick.Remove(ClickButtonEvent);
        _btnRegistWindowBase.Remove(btn);
    }

    public bool IsBtnRegistWindow(GObject obj)
    {
        return _btnRegistWindowBase.ContainsKey(obj);
    }

    private GObject FindBtnRootWindow(GObject obj)
    {
        // Climbs until the parent is GRoot or missing; for btn under panel under root under GRoot
        // it returns root.
        if (obj.parent != null && obj.parent != GRoot.inst)
        {
            return FindBtnRootWindow(obj.parent);
        }
        return obj;
    }

    private void ClickButtonEvent(EventContext context)
    {
        // The sender is the button because the handler was attached to that button's onClick.
        GObject btn = (GObject)context.sender;
        ButtonEvent(btn);
    }

    private void ButtonEvent(GObject sender)
    {
        // Indexer throws KeyNotFoundException for a sender that was never registered; a released
        // button no longer calls here.
        FUIEventCallBack back = _btnRegistWindowBase[sender];
        CallEvent(back);
    }

    private void EnterBtn(string btnName)
    {
        // "btnOk&1" splits into ["btnOk", "1"] giving index 1; without the separator index stays
        // 0, and with two separators the length is 3 so index also stays 0.
        string[] list = btnName.Split(BTN_SPLIT);

        int index = 0;
        if (list.Length == 2)
        {
            // int.Parse throws FormatException when the part after the separator is not a number.
            index = int.Parse(list[1]);
        }
        string btn = list[0];

        FUIEventCallBack back = FuzzySearchBtn(btn, index);

        if (back == null)
        {
            UnityEngine.Debug.Log("Btn Not Register|" + btn + "|" + index);
            return;
        }

        CallEvent(back);
    }

    private FUIEventCallBack FuzzySearchBtn(string btnName, int index)
    {
        // Search order: top popup window, then shown windows of the current interface, then every
        // other interface in dictionary order; the first match wins.
        FUIWindowBase window = FUIPopupManager.Instance().GetTopControlWindow();
        FUIEventCallBack back = null;
        if (window != null)
        {
            back = FuzzySearchBtnByWindow(window, btnName, index);
        }

        if (back == null)
        {
            FUIInterfaceId interId = SingleBase<FUIManager>.Instance().GetCurInterface();
            FUIInterfaceBase inte = FUIManager.Instance().GetInterfaceById<FUIInterfaceBase>(interId);
            back = FuzzySearchBtnByInterface(inte, btnName, index);
            if (back == null)
            {
                foreach (FUIInterfaceBase item in FUIManager.Instance().AllInterface.Values)
                {
                    // The current interface is skipped here because it was already searched above.
                    if (item.InterFaceId != interId)
                    {
                        back = FuzzySearchBtnByInterface(item, btnName, index);
                        if (back != null)
                        {
                            return back;
                        }
                    }
                }
            }
        }

        return back;
    }

    private FUIEventCallBack FuzzySearchBtnByInterface(FUIInterfaceBase iBase, string btnName, int index)
    {

        if (iBase == null)
        {
            return null;
        }
        List<FUIWindowBase> children = iBase.ChildWindows;

        for (int i = 0; i < children.Count; i++)
        {
            FUIWindowBase child = children[i];
            // Hidden windows are not searched, even when they hold a matching button.
            if (child.IsShow())
            {
                FUIEventCallBack back = FuzzySearchBtnByWindow(child, btnName, index);
                if (back != null)
                {
                    return back;
                }
            }
        }

        return null;
    }

    private FUIEventCallBack FuzzySearchBtnByWindow(FUIWindowBase popupWindow, string btnName, int index)
    {
        Dictionary<string, List<FUIEventCallBack>> list = null;
        _btnRegister.TryGetValue(popupWindow, out list);
        if (list == null)
        {
            return null;
        }

        List<FUIEventCallBack> callBack;
        list.TryGetValue(btnName, out callBack);

        if (callBack == null)
        {
            return null;
        }

        // An index at or past the count yields null, so with two callbacks index 2 finds nothing.
        if (callBack.Count <= index)
        {
            return null;
        }
        return callBack[index];
    }

    private void CallEvent(FUIEventCallBack callBack)
    {
        FUIWindowId windowId = callBack.windowObject.Id;

        string btnKey = callBack.name;

        // The button name is the event key; string.Equals compares it ordinally and
        // case-sensitively against eventName.
        UIBtnEventPO po = GetEventPo(windowId, btnKey);

        if (po == null)
        {
            UnityEngine.Debug.LogError("UIBtnEvent Not Find Data|" + windowId + "|" + btnKey);
            return;
        }

        ContinueEvent(po, callBack);
    }

    private UIBtnEventPO GetEventPo(FUIWindowId id, string name)
    {
        List<UIBtnEventPO> list;

        _events.TryGetValue(id, out list);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                UIBtnEventPO item = list[i];
                if (name.Equals(item.eventName))
                {
                    return item;
                }
            }
        }
        return null;
    }

    private void ContinueEvent(UIBtnEventPO po, FUIEventCallBack callback)
    {
        // Types outside the three cases below fall through and do nothing.
        FUIEventType type = (FUIEventType)po.eventType;
        List<int> param = po.eventParam;

        switch (type)
        {
            case FUIEventType.InInterface:
                // The current interface is disposed before the target in param[0] is shown, so the
                // row needs at least one parameter.
                FUIManager.DisposeIF(FUIManager.Instance().GetCurInterface());
                FUIManager.ShowIF((FUIInterfaceId)param[0]);
                break;
            case FUIEventType.BackSpace:
                FUIManager.Instance().BackInterface();
                break;
            case FUIEventType.Custom:
                // ContinueCustomEvent invokes callback.del, so a button registered with
                // AddInInterfaceEvent needs a non-Custom row.
                FUIManager.Instance().ContinueCustomEvent(po, callback);
                break;
        }

    }

    public void AddInInterfaceEvent(GComponent btn)
    {
        // No delegate is stored, which fits rows of type InInterface or BackSpace.
        RegisterBtn(btn, null, 0, null);
    }

    public void AddCustomEvent(GObject btn, CustomEventDelegate callBack, object data = null)
    {
        RegisterBtn(btn, callBack, 0, data);
    }

    /// <summary>
    /// The index is only stored on the record for the delegate to read; name lookups select by list
    /// position instead.
    /// </summary>
    public void AddCustomEventArray(GObject btn, int index, CustomEventDelegate callBack, object data = null)
    {
        RegisterBtn(btn, callBack, index, data);
    }

    public void ForceEvent(string eventName, GObject sender = null)
    {
        // Without a sender the name is parsed and searched; with one, that button's record is used
        // and an unregistered sender throws.
        if (sender == null)
        {
            EnterBtn(eventName);
            return;
        }
        ButtonEvent(sender);
    }

}
