using FairyGUI;

/// <summary>
/// A button handler registered with FUIEventManager.
/// </summary>
public class FUIEventCallBack
{
    public FUIWindowBase windowObject;
    public int index;
    public GObject sender;
    public string name;
    public CustomEventDelegate del;
    public object data;
}
