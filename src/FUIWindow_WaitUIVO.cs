/*
 * Loads the UI/AllGlobal package, creates a WaitUI component and adds it under GRoot. It then
 * wraps it here, and SetWindow stores a typed reference after the base setup.
 */
using FairyGUI;

public class FUIWindow_WaitUIVO : FUIWindowBase
{
    protected AllGlobal.UI_WaitUI _fui;

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        AllGlobal.UI_WaitUI window = AllGlobal.UI_WaitUI.CreateInstance();
        GRoot.inst.AddChild(window);

        FUIWindow_WaitUIVO fUIWindow = new FUIWindow_WaitUIVO();

        fUIWindow.SetWindow(window);

        return fUIWindow;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (AllGlobal.UI_WaitUI)window;

    }
}
