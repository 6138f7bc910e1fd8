/*
 * An interface is a group of windows listed in its UIInterfacePO row; it shows, hides and disposes
 * them through FUIManager and keeps the newly created ones in ChildWindows. FUIManager drives the
 * lifecycle: set Po and param, then Awake shows the windows and Start runs the ReStart and banner
 * hooks and sets the restart flag. Reopening a registered interface calls UpdateWindowsActivity,
 * then OnStart. Joystick input goes to the last-listed shown window that accepts focus.
 */
using System.Collections.Generic;
using UnityEngine;

public class FUIInterfaceBase
{
    protected List<FUIWindowBase> _childWindows = new List<FUIWindowBase>();

    public List<FUIWindowBase> ChildWindows { get { return _childWindows; } }

    protected FUIInterfaceId _interFaceId;
    public FUIInterfaceId InterFaceId { get { return _interFaceId; } }

    protected UIInterfacePO _po;
    /// <summary>
    /// Setting Po also sets the id, which CreateInterface uses to reload the row, so it must
    /// precede Awake.
    /// </summary>
    public UIInterfacePO Po { set { _po = value; _interFaceId = (FUIInterfaceId)_po.id; } }

    public object param;

    /// <summary>
    /// Lets OnStart run its hooks only after Start has completed once.
    /// </summary>
    private bool _isReStart = false;

    /// <summary>
    /// 添加场景后开启,如需使用重写父类的ReStart方法
    /// </summary>
    public void Start(object obj = null)
    {
        ReStart();
        ShowInterfaceBanner();
        _isReStart = true;
    }

    /// <summary>
    /// 当前已存在场景后开启,如需使用重写父类的ReStart方法
    /// </summary>
    public void OnStart()
    {
        if (_isReStart)
        {
            ReStart();
            ShowInterfaceBanner();
        }
    }

    /// <summary>
    /// 添加场景先开启
    /// </summary>
    public void Awake()
    {
        CreateInterface();
    }

    /// <summary>
    /// 创建界面
    /// </summary>
    protected void CreateInterface()
    {
        // The row is reloaded by id, replacing whatever the Po setter stored.
        _po = PropertyManager.GetValue<UIInterfacePO>((int)_interFaceId);

        if (_po == null)
        {
            FUIManagerBase<FUIManager>.DebugInterfaceLog(_interFaceId, "Interface创建失败");
            return;
        }

        ShowWindows();
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateWindowsActivity()
    {
        if (_po == null)
        {
            FUIManagerBase<FUIManager>.DebugInterfaceLog(_interFaceId, "Interface检测失败");
            return;
        }
        ShowWindows();
    }


    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowInterface()
    {
        ShowWindows();
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void HideInterface()
    {
        HideWindows();
        HideInterfaceBanner();
    }

    /// <summary>
    /// 销毁界面
    /// </summary>
    public void DisposeInterface()
    {
        HideInterfaceBanner();
        DisposeWindows();
    }

    /// <summary>
    /// 显示InterfaceBanner
    /// </summary>
    protected virtual void ShowInterfaceBanner()
    {

    }

    /// <summary>
    /// 隐藏InterfaceBanner
    /// </summary>
    protected virtual void HideInterfaceBanner()
    {

    }

    /// <summary>
    /// 显示内部窗口
    /// </summary>
    private void ShowWindows()
    {
        // Ids of 0 are skipped; ShowWindow returns null for an already existing window, so only
        // windows created here are added and re-shows add no duplicates.
        for (int i = 0; i < _po.windowIds.Count; i++)
        {
            int winId = _po.windowIds[i];
            if (winId != 0)
            {
                FUIWindowBase window = SingleBase<FUIManager>.Instance().ShowWindow((FUIWindowId)winId, -1, param);
                if (window != null)
                {
                    _childWindows.Add(window);
                }
            }
        }
    }

    /// <summary>
    /// 隐藏内部窗口
    /// </summary>
    private void HideWindows()
    {
        for (int i = 0; i < _po.windowIds.Count; i++)
        {
            int winId = _po.windowIds[i];
            // Ids with no live window only produce a log from FUIManager.HideWindow.
            SingleBase<FUIManager>.Instance().HideWindow((FUIWindowId)winId);
        }
    }

    /// <summary>
    /// 销毁内部窗口
    /// </summary>
    private void DisposeWindows()
    {
        for (int i = 0; i < _po.windowIds.Count; i++)
        {
            int winId = _po.windowIds[i];
            SingleBase<FUIManager>.Instance().DisposeWindows((FUIWindowId)winId);
        }
        // Cleared after disposal so a later ShowWindows starts from an empty list.
        _childWindows.Clear();
    }

    public virtual void ReStart()
    {

    }

    void Update()
    {
        OnUpdate();
    }

    public virtual bool UpdateJoystick()
    {
        // Walks the ids from last to first, so later-listed windows take input first; the first
        // shown window with nonzero focus gets it and true is returned.
        for (int i = _po.windowIds.Count - 1; i >= 0; i--)
        {
            int winId = _po.windowIds[i];
            if (winId != 0)
            {
                // GetWindowById returns null for a window not yet created or already disposed,
                // which is passed over.
                FUIWindowBase window = SingleBase<FUIManager>.Instance().GetWindowById<FUIWindowBase>((FUIWindowId)winId);
                if (window != null && window.WindowPO.focus != 0 && window.IsShow())
                {
                    window.UpdateJoystick();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// virtual for custom use
    /// </summary>
    public virtual void OnUpdate()
    {

    }

}
