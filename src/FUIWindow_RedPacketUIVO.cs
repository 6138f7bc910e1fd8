/*
 * CreateWindow loads the UI/HongBao package, builds a UI_RedPacketUI under GRoot and binds it
 * through SetWindow, which also stores it as _fui with its concrete type.
 */
using FairyGUI;
using HongBao;

public class FUIWindow_RedPacketUIVO : FUIWindowBase
{
    protected UI_RedPacketUI _fui;

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        var ui = UI_RedPacketUI.CreateInstance();
        GRoot.inst.AddChild(ui);
        FUIWindow_RedPacketUIVO window = new FUIWindow_RedPacketUIVO();
        window.SetWindow(ui);
        return window;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_RedPacketUI)window;
    }
}
