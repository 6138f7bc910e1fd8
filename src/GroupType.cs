/// <summary>
/// Chat groups. The value is the row id of ChatGroupPO (0 to 4). The main chat is opened as Main
/// and its sender tests Chat, so the two share a value. Count means no group.
/// </summary>
public enum GroupType
{
    Main = 0,       //主线
    Chat = Main,
    World = 1,      //世界
    City = 2,       //同城
    Family = 3,     //家族
    System = 4,     //系统
    Count = 5,
}
