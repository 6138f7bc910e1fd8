/// <summary>
/// What the player is doing. Max means no state yet.
/// </summary>
public enum GameState
{
    Idle,
    Main,       //主界面
    Battle,     //答题
    Exam,       //考试
    Chat,       //聊天关卡
    Max,
}
