/*
 * Base for popup windows built on a FairyGUI GComponent: it holds the component, its UIWindowPO
 * record, id and open parameter, and gives subclasses hooks for setup, keys and focus movement.
 * FUIPopupManager calls Awake, SetChildIndex, InitOnAwake and Start in that order, then
 * UpdateJoystick each step while the window is focused, and DisposeWindow on close. IN transitions
 * play on open and lock key input until they finish, and OnAnimationOut plays OUT, or IN reversed,
 * on leaving.
 */
using DG.Tweening;
using FairyGUI;
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Networking;

public class FUIWindowBase
{
    protected UIWindowPO _windowPO;
    public UIWindowPO WindowPO
    {
        get
        {
            return _windowPO;
        }
        set
        {
            _windowPO = value;
        }
    }

    protected GComponent _fUIWindow;
    protected FUIWindowId _id;
    public FUIWindowId Id
    {
        get { return _id; }
        set { _id = value; }
    }
    protected int _childIndex;
    /// <summary>
    /// Set at the end of Start so that OnStart replays the opening steps only for a window that has
    /// already started.
    /// </summary>
    private bool _isReStart;

    private Action<string, string> _eventBtnFinishDel;
    public Action<string, string> EventBtnFinishDel
    {
        get
        {
            return _eventBtnFinishDel;
        }
        set
        {
            _eventBtnFinishDel = value;
        }
    }

    /// <summary>
    /// 锁定摇杆输入的拦截
    /// </summary>
    protected bool _lockJoystack;
    public void LockJoystack()
    {
        _lockJoystack = true;
    }
    public void UnLockJoystack()
    {
        _lockJoystack = false;
    }
    public object param;

    public void Awake()
    {
    }

    /// <summary>
    /// ReStart runs before OnAnimationIn so subclass state is ready when the IN transition begins.
    /// </summary>
    public void Start()
    {
        ReStart();
        OnAnimationIn();

        ShowPopupBanner();
        _isReStart = true;
    }
    private void Update()
    {
        OnUpdate();
    }

    protected virtual void OnUpdate()
    {

    }

    /// <summary>
    /// Has no effect until Start has run once.
    /// </summary>
    public void OnStart()
    {
        if (_isReStart)
        {
            ReStart();
            OnAnimationIn();
            ShowPopupBanner();
        }
    }
    /// <summary>
    /// 更改此界面在上个界面的child位置 如果是-1 那就是顶层界面
    /// </summary>
    /// <param name="childIndex"></param>
    public virtual void SetChildIndex(int childIndex)
    {
        _childIndex = childIndex;
        if (childIndex > -1)
        {
            GRoot.inst.SetChildIndex(_fUIWindow, childIndex);
        }
    }
    /// <summary>
    /// FUIPopupManager.SyncSortingOrder overwrites this each time a popup is pushed or closed
    /// singly.
    /// </summary>
    public virtual void SetSortingOrder(int order)
    {
        _fUIWindow.sortingOrder = order;
    }

    public virtual void InitOnAwake()
    {

    }
    public virtual void ReStart()
    {

    }

    public virtual void SetWindow(GComponent window)
    {
        _fUIWindow = window;
    }
    public virtual bool IsShow()
    {
        return _fUIWindow.visible;
    }
    public GComponent GetFuiWindow()
    {
        return _fUIWindow;
    }
    public virtual void ReShow()
    {

    }

    public virtual void ShowWindow()
    {
        _fUIWindow.visible = true;
    }

    public virtual void HideWindow()
    {
        _fUIWindow.visible = false;
    }

    /// <summary>
    /// Unregisters from FUIEventManager and removes every notification handler observed by this
    /// window before disposing the component, so no handler reaches a disposed window.
    /// </summary>
    public virtual void DisposeWindow()
    {
        SingleBase<FUIEventManager>.Instance().LogoutWindow(this);
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        _fUIWindow.Dispose();

        HidePopupBanner();
    }

    /// <summary>
    /// Skipped entirely while a transition holds the lock.
    /// </summary>
    public void UpdateJoystick()
    {
        if (_lockJoystack)
        {
            return;
        }
        UpdateKey();
    }

    private bool _isDelayKeyDir;
    /// <summary>
    /// Seconds left in the direction-key pause; it keeps counting down below zero on each UpdateKey
    /// call.
    /// </summary>
    private float _delayKeyDirTime;
    private const float DELAY_KEY_TIME = 0.2f;

    /// <summary>
    /// Blocks UpdateKey for DELAY_KEY_TIME seconds of real time, about 12 calls at 60 frames per
    /// second.
    /// </summary>
    private void SetDelayKeyDir()
    {
        _isDelayKeyDir = true;
        _delayKeyDirTime = DELAY_KEY_TIME;
    }

    private void UpdateKeyDir()
    {
        // Unscaled time keeps the pause running while Time.timeScale is 0.
        _delayKeyDirTime -= Time.unscaledDeltaTime;
        if (_delayKeyDirTime < 0)
        {
            _isDelayKeyDir = false;
        }
    }

    /// <summary>
    /// The base only maps Escape to PressBLogic; the other Press methods are hooks for subclasses.
    /// </summary>
    protected virtual void UpdateKey()
    {
        UpdateKeyDir();

        if (_isDelayKeyDir)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PressBLogic();
        }
    }

    protected virtual void PressUPLogic()
    {
        MoveFocusV(true);
    }

    protected virtual void PressDOWNLogic()
    {
        MoveFocusV(false);
    }

    protected virtual void PressLEFTLogic()
    {
         MoveFocusH(true);
    }

    protected virtual void PressRIGHTLogic()
    {
        MoveFocusH(false);
    }

    protected virtual void MoveFocusV(bool isUP)
    {

    }

    protected virtual void MoveFocusH(bool isLeft)
    {

    }

    protected virtual void PressALogic()
    {
    }

    protected virtual void PressBLogic()
    {
    }

    protected virtual void PressXLogic()
    {
    }

    protected virtual void PressMenuLogic()
    {
    }

    protected virtual void PressNum1()
    {

    }
    /// <summary>
    /// Transitions already adjusted, so each one gets the notch values only once, even when the
    /// window reopens.
    /// </summary>
    private HashSet<Transition> _initNotch= new HashSet<Transition>();
    /// <summary>
    /// 重新设置过渡动画的值
    /// </summary>
    /// <param name="t"></param>
    protected virtual void ResetTransitionValue(Transition t)
    {
        if (_initNotch.Contains(t)) return;
        _initNotch.Add(t);

        // Only a notch height above 0 changes the transition.
        var notchHeight = Global.GetNotchHeight();
        if (notchHeight > 0)
        {
            t.AddValueXY("notch_", notchHeight, Global.DESIGN_SCREEN_PIX_HEIGHT);
        }
    }
    /// <summary>
    /// Only the window's own IN transition locks input; nested IN transitions play alongside
    /// without locking.
    /// </summary>
    public virtual void OnAnimationIn()
    {
        var trans = _fUIWindow.GetTransition("IN");
        if (trans != null)
        {
            ResetTransitionValue(trans);
            LockJoystack();
            trans.Play(() =>
            {
                UnLockJoystack();
            });
        }
        // Walks the direct children; OnAnimationChildIn recurses through every nested GComponent.
        for (int i = 0; i < _fUIWindow.numChildren; i++)
        {
            var child = _fUIWindow.GetChildAt(i);
            if (child is GComponent)
            {
                OnAnimationChildIn((GComponent)child);
            }
        }
    }

    private void OnAnimationChildIn(GComponent com)
    {
        var trans = com.GetTransition("IN");
        if (trans != null)
        {
            ResetTransitionValue(trans);
            trans.Play(() =>
            {

            });
        }
        for (int i = 0; i < com.numChildren; i++)
        {
            var child = com.GetChildAt(i);
            if (child is GComponent)
            {
                OnAnimationChildIn((GComponent)child);
            }
        }
    }

    /// <summary>
    /// Each branch ends in FUIManager.BackInterface; after an animated exit, input stays locked.
    /// </summary>
    public virtual void OnAnimationOut()
    {
        var trans = _fUIWindow.GetTransition("OUT");
        if (trans != null)
        {
            LockJoystack();
            ResetTransitionValue(trans);
            trans.Play(() =>
            {
                SingleBase<FUIManager>.Instance().BackInterface();
            });
        }
        else
        {
            trans = _fUIWindow.GetTransition("IN");
            if (trans != null)
            {
                LockJoystack();
                trans.PlayReverse(() =>
                {
                    SingleBase<FUIManager>.Instance().BackInterface();
                });
            }
            else
            {
                SingleBase<FUIManager>.Instance().BackInterface();
            }
        }
    }

    protected virtual void ShowPopupBanner()
    {
        var bannerType = _windowPO.bannerType;
    }

    protected virtual void HidePopupBanner()
    {
    }
}
