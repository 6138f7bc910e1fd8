/// <summary>
/// Tutorial steps. The enum order is the step order, saved as TutorialSaveData.level.
/// </summary>
public enum TutorialType
{
    Show_Talk_UI = 0,   //打开聊天
    Click_Hongbao,      //点红包
    Get_Hongbao,        //领红包
    Happy_Save,         //恭喜获得
    Wait_Link,          //等待求助
    Click_Link,         //点求助
    Battle_Guide,       //引导答题
    Return_Main,        //返回聊天
    Count,
}
