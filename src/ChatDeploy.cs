/// <summary>
/// Chat enums for input modes, tip kinds, message kinds and system kinds, plus ChatSaveMsg, which
/// holds a saved message's type, data and flag.
/// </summary>
public enum ChatInputType
{
    /// <summary>
    /// Zero has no name here, so a default ChatInputType is neither mode.
    /// </summary>
    Table = -1,
    Input = 1,
}

public enum ChatTipsType
{
    Sign,       //签到
    Like,       //点赞
    Task,       //任务
}

public enum ChatType
{
    None,
    Text,
    Image,
    Emoji,
    Hongbao,
    Link,
    System,
    Count,
}

public enum ChatSystemType
{
    None,
    Sign,       //签到
    Award,      //活动奖励
    Cash,       //提现
    Count,
}


//聊天保存结构
public struct ChatSaveMsg
{
    public ChatType type;
    public string   data;
    public bool     getted;
}
