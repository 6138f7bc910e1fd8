using System.Collections.Generic;

/// <summary>
/// 渠道配置文件
/// </summary>
public class ChannelConfig
{
    /// <summary>
    /// 游戏Id
    /// </summary>
    public string gameId = "";
    /// <summary>
    /// 数据库定义的Id
    /// </summary>
    public int payGameId = 0;
    /// <summary>
    /// 渠道名字
    /// </summary>
    public string channel = "";
    /// <summary>
    /// 秘钥
    /// </summary>
    public string unKey = "";
    /// <summary>
    /// 是否是衍生版:衍生出的渠道包
    /// </summary>
    public bool derive=false;
    /// <summary>
    /// 是否是应用内自行登录
    /// </summary>
    public bool sdkLogin=false;
    /// <summary>
    /// 是否应用内退出 
    /// </summary>
    public bool sdkExit=false;
    /// <summary>
    /// SDK参数
    /// </summary>
    public Dictionary<string,string> param;
}
