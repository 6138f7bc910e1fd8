/*
 * Invite-friend popup. The back button closes it, the code label is filled with fixed text and the
 * link label cleared, and both copy buttons only show a fixed tip. All of this happens once in
 * InitOnAwake; ReStart does nothing. CreateWindow and SetWindow build the view and cast it into
 * _fui.
 */
using FairyGUI;
using HongBao;

public class FUIWindow_InviteFriendUIVO : FUIWindowBase
{

    protected UI_InviteFriendUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_back.onClick.Add(()=> 
        {
            FUIPopupManager.Close(this);
        });
        // The code shown is a fixed literal, not read from any manager.
        _fui.m_com.m_yaoqingma.text = "7867266BH6";
        _fui.m_com.m_yaoqinglianjie.text = "";
        _fui.m_com.m_btn_copyCode.onClick.Add(()=> 
        {
            UIUtils.ShowAutoTip("功能未开放");
        });
        _fui.m_com.m_btn_copyUrl.onClick.Add(() =>
        {
            UIUtils.ShowAutoTip("功能未开放");
        });
    }

    public override void ReStart()
    {

    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        UI_InviteFriendUI window = UI_InviteFriendUI.CreateInstance();
        GRoot.inst.AddChild(window);

        FUIWindow_InviteFriendUIVO _this = new FUIWindow_InviteFriendUIVO();
        _this.SetWindow(window);
        return _this;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = window as UI_InviteFriendUI;

    }
}
