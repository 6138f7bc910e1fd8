using System.Collections.Generic;

/// <summary>
/// 游戏配置文件
/// </summary>
public class BXGameConfig  {
    /// <summary>
    /// 是否打开Debug
    /// </summary>
    public bool debug;

    /// <summary>
    /// 手柄数量
    /// </summary>
    public int joyStickNum;

    /// <summary>
    /// 键值对参数
    /// </summary>
    public Dictionary<string, string> param;
}
