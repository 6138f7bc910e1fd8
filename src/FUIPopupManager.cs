/*
 * Keeps a stack of open popup windows, creates them by id and closes them with their exit
 * animation. Each window is built through a static CreateWindow method found by reflection on the
 * type named in its UIWindowPO record. It is then registered with FUIEventManager, initialised,
 * pushed and started. Each push or single close re-stacks sorting orders so later windows draw
 * above earlier ones. The topmost visible focusable window gets joystick input on each step of the
 * Update coroutine, and static wrappers route to the one SingleBase instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class FUIPopupManager : SingleBase<FUIPopupManager>
{

    /// <summary>
    /// Ordered bottom to top: index 0 is the oldest window, and the last entry is drawn above the
    /// rest and checked first for input.
    /// </summary>
    private List<FUIWindowBase> _popupStack = new List<FUIWindowBase>();
    public Action<FUIWindowBase> openPopupHandle;
    public Action<FUIWindowBase> closePopupHandle;

    /// <summary>
    /// Offset added to every popup's sorting order by SyncSortingOrder.
    /// </summary>
    private int _startOrder;

    /// <summary>
    /// Never finishes; each pass forwards input to the focused popup and yields, so whoever
    /// iterates it drives one pass per step.
    /// </summary>
    public IEnumerator Update()
    {
        while (true)
        {
            UpdateJoystick();
            yield return 0;
        }
    }

    /// <summary>
    /// Returns the lowest-stacked popup with the id, or null; the cast throws InvalidCastException
    /// if that window is not a T.
    /// </summary>
    public T GetWindowById<T>(FUIWindowId id) where T : FUIWindowBase
    {
        var window = GetWindow(id);
        if (window != null)
        {
            return (T)window;
        }
        return null;
    }

    protected virtual FUIWindowBase GetWindow(FUIWindowId id)
    {
        for (int i = 0; i < _popupStack.Count; i++)
        {
            var win = _popupStack[i];
            if (win.Id == id)
            {
                return win;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads focus from PropertyManager by id rather than from the window's own record; hidden or
    /// non-focusable windows are passed over, and null means none qualifies.
    /// </summary>
    public FUIWindowBase GetTopControlWindow()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            var id = _popupStack[i].Id;
            if (PropertyManager.GetValue<UIWindowPO>((int)id).focus == 0)
            {
                continue;
            }
            else
            {
                var win = _popupStack[i];
                if (win.IsShow())
                {
                    return win;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Only one window gets input per call; a visible non-focusable window above it does not block
    /// it.
    /// </summary>
    public virtual void UpdateJoystick()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            var win = _popupStack[i];
            if (win.WindowPO.focus == 0)  //0~不可聚焦，1～可聚焦
            {
                continue;
            }

            if (win.IsShow())
            {
                win.UpdateJoystick();
                break;
            }
        }
    }

    /// <summary>
    /// 是否聚焦弹窗
    /// </summary>
    /// <returns></returns>
    public bool IsPopupJoystick()
    {
        // Same top-down test as UpdateJoystick, so true exactly when UpdateJoystick would forward
        // input to some window.
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            var win = _popupStack[i];
            if (win.WindowPO.focus == 0)  //0~不可聚焦，1～可聚焦
            {
                continue;
            }
            if (win.IsShow())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Takes effect at the next push or single close, when SyncSortingOrder runs.
    /// </summary>
    public void SetStartOrder(int orderId)
    {
        _startOrder = orderId;
    }

    /// <summary>
    /// Child index -1 leaves the new window's GRoot position as it is.
    /// </summary>
    public static FUIWindowBase Show(FUIWindowId id, object param = null)
    {
        return SingleBase<FUIPopupManager>.Instance().ShowPopup(id, param);
    }

    public static void Close(FUIWindowId id, bool now = false)
    {
        SingleBase<FUIPopupManager>.Instance().ThisClosePopup(id, now);
    }
    public static void Close(FUIWindowBase window, bool now = false)
    {
        SingleBase<FUIPopupManager>.Instance().ThisClosePopup(window, now);
    }
    public static void CloseTop()
    {
        SingleBase<FUIPopupManager>.Instance().ThisCloseTop();
    }

    public static void ClosePopups()
    {
        SingleBase<FUIPopupManager>.Instance().ThisClosePopups();
    }

    public static void HidePopups()
    {
        SingleBase<FUIPopupManager>.Instance().ThisHidePopups();
    }

    public static void ShowPopups()
    {
        SingleBase<FUIPopupManager>.Instance().ThisShowPopups();
    }

    private FUIWindowBase ShowPopup(FUIWindowId id, object param)
    {
        return CreateWindow(id, -1, param);
    }

    /// <summary>
    /// 弹出 界面 手动创建管理
    /// </summary>
    /// <param name="id"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public FUIWindowBase CustomCreateWindow(FUIWindowId id, object param)
    {
        // Built like CreateWindow but never pushed, so it is not re-ordered, gets no input from
        // this manager, raises no open handler and is not reached by Close; its order comes
        // straight from its record.
        UIWindowPO windowPO = PropertyManager.GetValue<UIWindowPO>((int)id);
        const BindingFlags flag =
            BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.OptionalParamBinding;
        FUIWindowBase window = (FUIWindowBase)FUIManager.FUIWindowType(windowPO.name).GetMethod("CreateWindow", flag).Invoke(null, null);

        SingleBase<FUIEventManager>.Instance().RegisterWindow(window);

        window.WindowPO = windowPO;

        window.Id = id;
        window.param = param;

        window.Awake();
        window.InitOnAwake();
        window.GetFuiWindow().MakeFullScreen();
        window.SetSortingOrder(windowPO.sortingOrder);
        window.Start();
        return window;
    }

    private FUIWindowBase CreateWindow(FUIWindowId id, int childIndex, object param)
    {
        UIWindowPO windowPO = PropertyManager.GetValue<UIWindowPO>((int)id);
        const BindingFlags flag =
            BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.OptionalParamBinding;
        FUIWindowBase window = (FUIWindowBase)FUIManager.FUIWindowType(windowPO.name).GetMethod("CreateWindow", flag).Invoke(null, null);

        SingleBase<FUIEventManager>.Instance().RegisterWindow(window);

        window.WindowPO = windowPO;

        window.Id = id;
        window.param = param;

        window.Awake();
        // Done after Awake and before InitOnAwake.
        window.SetChildIndex(childIndex);
        window.InitOnAwake();
        window.GetFuiWindow().MakeFullScreen();

        // Pushed before Start so the sorting order is already set when Start plays the IN
        // animation; openPopupHandle therefore runs before Start.
        AddPopup(window);
        window.Start();
        return window;
    }



    private void AddPopup(FUIWindowBase window)
    {
        _popupStack.Add(window);
        SyncSortingOrder();
        if (openPopupHandle != null)
        {
            openPopupHandle(window);
        }
    }

    private void ThisClosePopup(FUIWindowBase window, bool now = false)
    {
        // The window leaves the stack at once, so it stops counting for focus and ordering, but
        // disposal, re-ordering and closePopupHandle wait for OutPopAction's callback. A window
        // not on the stack is ignored.
        if (hasAnyPopup)
        {
            for (int i = _popupStack.Count - 1; i >= 0; i--)
            {
                var win = _popupStack[i];
                if (win == window)
                {
                    _popupStack.Remove(win);
                    OutPopAction(win, () =>
                    {
                        DisposePopupWindow(i, win);
                    }, now);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Only the topmost popup with the id closes; others with the same id stay open.
    /// </summary>
    private void ThisClosePopup(FUIWindowId id, bool now = false)
    {
        if (hasAnyPopup)
        {
            for (int i = _popupStack.Count - 1; i >= 0; i--)
            {
                var window = _popupStack[i];
                if (window.Id == id)
                {
                    _popupStack.Remove(window);
                    OutPopAction(window, () =>
                    {
                        DisposePopupWindow(i, window);
                    }, now);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs after any exit transition: disposes the window, renumbers the remaining stack, then
    /// reports the disposed window.
    /// </summary>
    private void DisposePopupWindow(int stackIndex, FUIWindowBase window)
    {
        window.DisposeWindow();
        SyncSortingOrder();
        if (closePopupHandle != null)
        {
            closePopupHandle(window);
        }
    }

    /// <summary>
    /// isNow runs action at once; otherwise the window stops taking touches and plays OUT, or IN in
    /// reverse, or runs action directly when it has neither.
    /// </summary>
    private void OutPopAction(FUIWindowBase window, Action action, bool isNow)
    {
        if (isNow)
        {
            action();
        }
        else
        {
            window.GetFuiWindow().touchable = false;
            var transition = window.GetFuiWindow().GetTransition("OUT");
            if (transition != null)
            {
                transition.Play(() =>
                {
                    action();
                });
            }
            else
            {
                transition = window.GetFuiWindow().GetTransition("IN");
                if (transition != null)
                {
                    transition.PlayReverse(() =>
                    {
                        action();
                    });
                }
                else
                {
                    action();
                }
            }
        }
    }

    /// <summary>
    /// Closes the last-pushed popup with its exit transition; an empty stack does nothing.
    /// </summary>
    private void ThisCloseTop()
    {
        if (hasAnyPopup)
        {
            ThisClosePopup(_popupStack[_popupStack.Count - 1]);
        }
    }

    /// <summary>
    /// Disposes every window at once, top first, with no transition, no closePopupHandle and no
    /// re-ordering, then empties the stack.
    /// </summary>
    private void ThisClosePopups()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            var window = _popupStack[i];
            window.DisposeWindow();
        }
        _popupStack.Clear();
    }

    /// <summary>
    /// Only visibility changes; hidden windows stay stacked but get no focus or input until
    /// ShowPopups.
    /// </summary>
    private void ThisHidePopups()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            var window = _popupStack[i];
            window.HideWindow();
        }
    }


    private void ThisShowPopups()
    {
        for (int i = _popupStack.Count - 1; i >= 0; i--)
        {
            var window = _popupStack[i];
            window.ShowWindow();
        }
    }

    public bool hasAnyPopup
    {
        get
        {
            return _popupStack.Count > 0;
        }
    }

    /// <summary>
    /// Every order is the bottom window's record sortingOrder plus _startOrder plus the stack
    /// index. Example: bottom order 100, _startOrder 10 and three popups give 110, 111 and 112.
    /// </summary>
    private void SyncSortingOrder()
    {
        for (int i = 0; i < _popupStack.Count; i++)
        {
            var bottom = _popupStack[0];
            var win = _popupStack[i];
            win.SetSortingOrder(bottom.WindowPO.sortingOrder + _startOrder + i);
        }
    }
}
