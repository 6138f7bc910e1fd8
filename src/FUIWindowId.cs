/// <summary>
/// Window ids. The value is the row id of UIWindowPO, so members must not be renumbered. Zero means
/// invalid.
/// </summary>
public enum FUIWindowId
{
    WindowId_Invaild = 0,
    CoverUI = 1,                //封面
    HomeUI = 2,                 //主界面
    BottomUI = 3,               //底部栏
    ChatMain = 4,               //消息列表
    GameUI = 5,                 //答题
    WaitUI = 6,                 //等待
    WaitControlUI = 7,
    WaitLoginUI = 8,
    AutoCloseTipUI = 9,         //自动关闭提示
    ChatUI = 10,                //聊天
    ChatFamily = 11,
    ChatRegulation = 12,
    ChatTips = 13,
    GMUI = 14,                  //测试
    jiesuan = 15,               //结算
    Tanc_Explain = 16,
    Tanc_Fail = 17,
    Tanc_Get = 18,
    Tanc_Over = 19,
    Tanc_School = 20,
    Tanc_Study = 21,
    Tanc_Teacher = 22,
    Tanc_Text = 23,
    Tanc_Win = 24,
    GuoguanhongbaoUI = 25,      //过关红包
    GongxiHuodeUI = 26,         //恭喜获得
    GetMoneyListUI = 27,
    MyWalletUI = 28,            //钱包
    MyRecordUI = 29,            //提现记录
    RedPacketUI = 30,
    RedPacketDetailsUI = 31,
    InviteFriendUI = 32,
    InvitationCodeUI = 33,
}
