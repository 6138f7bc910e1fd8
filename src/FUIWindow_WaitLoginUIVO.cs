/*
 * Shows a waiting window that closes itself through FUIPopupManager one second after ReStart.
 * CreateWindow builds and binds it the same way as the other global windows, adding it to the root
 * before SetWindow stores the typed component.
 */
using System.Collections;
using AllGlobal;
using FairyGUI;
using UnityEngine;

public class FUIWindow_WaitLoginUIVO : FUIWindowBase
{
    protected UI_WaitLoginUI _fui;

    public override void InitOnAwake()
    {
    }

    public override void ReStart()
    {
        // The delay runs on the shared coroutine manager, so it keeps going independently of the
        // window object.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayTime());
    }
    
    private IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1);
        FUIPopupManager.Close(this);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        var _window = UI_WaitLoginUI.CreateInstance();
        GRoot.inst.AddChild(_window);
        FUIWindow_WaitLoginUIVO win = new FUIWindow_WaitLoginUIVO();
        win.SetWindow(_window);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_WaitLoginUI)window;
    }
}
