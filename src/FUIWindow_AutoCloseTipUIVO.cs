/*
 * Shows a text tip that disposes itself 1.5 seconds after ReStart. CreateWindow loads the
 * AllGlobal package, builds the component, adds it to the root and binds it through SetWindow,
 * which must happen before InitOnAwake reads _fui.
 */
using System.Collections;
using AllGlobal;
using FairyGUI;
using UnityEngine;

public class FUIWindow_AutoCloseTipUIVO : FUIWindowBase
{
    protected UI_AutoCloseTipUI _fui;

    public override void InitOnAwake()
    {
        // 这里做出处理
        string content = (string) param;
        _fui.m_tips.visible = true;
        _fui.m_text.text = content;
    }

    public override void ReStart()
    {
        // The delay runs on the shared coroutine manager, not on this window.
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelayTime());
    }
    
    private IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1.5f);
        this.DisposeWindow();
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        var _window = UI_AutoCloseTipUI.CreateInstance();
        GRoot.inst.AddChild(_window);
        FUIWindow_AutoCloseTipUIVO win = new FUIWindow_AutoCloseTipUIVO();
        win.SetWindow(_window);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_AutoCloseTipUI)window;
    }
}
