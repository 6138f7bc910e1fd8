using FairyGUI;
using HongBao;
using System.Collections;

/// <summary>
/// Shows the money of a red packet that was just opened. param is an ArrayList whose index 1 is
/// the money in ten-thousandths of a yuan; index 0 is the packet type, in the caller's own enum.
/// </summary>
public class FUIWindow_GongxiHuodeUIVO : FUIWindowBase
{
    protected UI_GongxiHuodeUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_Btn_lingqu.onClick.Add(CloseThis);
        _fui.m_com.m_Btn_guanbi.onClick.Add(CloseThis);
    }

    public override void ReStart()
    {
        ArrayList args = (ArrayList)base.param;
        _fui.m_com.m_Text_sl.text = SingleBase<RedPackManager>.Instance().CoverMoney((float)args[1]) + "元";
        _fui.m_com.m_guide.visible = TutorialUtils.IsTutorial();
    }

    private void CloseThis()
    {
        FUIPopupManager.Close(this);
        // 新手引导: 领取后等待求助
        TutorialUtils.Tutorial_HappyGetSucceed();
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        UI_GongxiHuodeUI window = UI_GongxiHuodeUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_GongxiHuodeUIVO _this = new FUIWindow_GongxiHuodeUIVO();
        _this.SetWindow(window);
        return _this;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GongxiHuodeUI)window;
    }
}
