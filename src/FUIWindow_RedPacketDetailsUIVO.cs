/*
 * CreateWindow loads the UI/HongBao package, creates a UI_RedPacketDetailsUI, attaches it to GRoot
 * and hands it to SetWindow, which keeps it in _fui with its concrete type.
 */
using FairyGUI;
using HongBao;

public class FUIWindow_RedPacketDetailsUIVO : FUIWindowBase
{
    protected UI_RedPacketDetailsUI _fui;

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        var ui = UI_RedPacketDetailsUI.CreateInstance();
        GRoot.inst.AddChild(ui);
        FUIWindow_RedPacketDetailsUIVO window = new FUIWindow_RedPacketDetailsUIVO();
        window.SetWindow(ui);
        return window;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_RedPacketDetailsUI)window;
    }
}
