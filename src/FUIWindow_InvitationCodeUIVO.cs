/*
 * Invitation-code popup. Tapping the background closes it, the input is cleared once during
 * InitOnAwake, and the enter button shows a fixed tip without reading the input. CreateWindow
 * loads the HongBao package and builds the view, and SetWindow casts it into _fui before
 * InitOnAwake uses it.
 */
using FairyGUI;
using HongBao;


public class FUIWindow_InvitationCodeUIVO : FUIWindowBase
{

    protected UI_InvitationCodeUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_bg.onClick.Add(() =>
        {
            FUIPopupManager.Close(this);
        });
        // Cleared only here, not in the empty ReStart.
        _fui.m_com.m_input.text = "";
        _fui.m_com.m_btn_enter.onClick.Add(()=> 
        {
            UIUtils.ShowAutoTip("功能未开放!");
        });
    }

    public override void ReStart()
    {
        
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        UI_InvitationCodeUI window = UI_InvitationCodeUI.CreateInstance();
        GRoot.inst.AddChild(window);

        FUIWindow_InvitationCodeUIVO _this = new FUIWindow_InvitationCodeUIVO();
        _this.SetWindow(window);
        return _this;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = window as UI_InvitationCodeUI;

    }
}
