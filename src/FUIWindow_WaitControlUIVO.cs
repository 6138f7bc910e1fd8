/*
 * Loads the UI/AllGlobal package, creates a WaitControlUI component and adds it to GRoot. It then
 * wraps the component in this window object, whose SetWindow override keeps a typed reference
 * after the base setup.
 */
using FairyGUI;

public class FUIWindow_WaitControlUIVO : FUIWindowBase
{
    protected AllGlobal.UI_WaitControlUI _fui;

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        AllGlobal.UI_WaitControlUI window = AllGlobal.UI_WaitControlUI.CreateInstance();
        GRoot.inst.AddChild(window);

        FUIWindow_WaitControlUIVO fUIWindow = new FUIWindow_WaitControlUIVO();

        fUIWindow.SetWindow(window);

        return fUIWindow;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (AllGlobal.UI_WaitControlUI)window;

    }
}
