/*
 * Withdrawal-history popup. It fills its list once in InitOnAwake from TeldanexRedPacketManager's
 * record list and offers a close button; ReStart is empty, so reopening the same instance does not
 * reload the records. CreateWindow and SetWindow build the view and cast it into _fui.
 */
using FairyGUI;
using HongBao;

public class FUIWindow_MyRecordUIVO : FUIWindowBase
{

    protected UI_MyRecordUI _fui;

    public override void InitOnAwake()
    {
        _fui.m_com.m_Btn_guanbi.onClick.Add(()=> 
        {
            FUIPopupManager.Close(this);
        });
        _fui.m_com.m_list.RemoveChildren();
        // Rows are added only after WithdrawRecordList invokes its callback, with one pooled item
        // per entry in WthdrawRecord.
        TeldanexRedPacketManager.Instance.WithdrawRecordList(() => 
        {
            TeldanexRedPacketManager.Instance.WthdrawRecord.ForEach(data => 
            {
                UI_Com_mine_list item = (UI_Com_mine_list)_fui.m_com.m_list.AddItemFromPool();
                // amount must parse as a float. It is shown through CoverMoney with a yuan suffix.
                // Only the exact status "SUCCESS" counts as a success; any other value shows the
                // failure text.
                float fmoney = float.Parse(data.amount);
                item.m_Text_qian.text = SingleBase<RedPackManager>.Instance().CoverMoney(fmoney) + "元";
                if (data.order_status.Equals("SUCCESS"))
                {
                    item.m_Text_dz.text = "提现成功";
                }
                else
                {
                    item.m_Text_dz.text = "提现失败";
                }

                // createtime is in milliseconds and is converted by MillisecondsToDateTime before
                // display.
                item.m_Text_time.text = TeldanexRedPacketManager.MillisecondsToDateTime(data.createtime).ToString();
            });
        });
    }

    public override void ReStart()
    {
        
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/HongBao");
        UI_MyRecordUI window = UI_MyRecordUI.CreateInstance();
        GRoot.inst.AddChild(window);

        FUIWindow_MyRecordUIVO _this = new FUIWindow_MyRecordUIVO();
        _this.SetWindow(window);
        return _this;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        this._fui = window as UI_MyRecordUI;
    }
}
