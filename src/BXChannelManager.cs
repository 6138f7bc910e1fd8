/// <summary>
/// 渠道管理器
/// </summary>
public class BXChannelManager
{
    /// <summary>
    /// Starts as a default ChannelConfig, so Config is non-null unless null is assigned.
    /// </summary>
    private static ChannelConfig _config= new ChannelConfig();

    public static ChannelConfig Config
    {
        get { return _config; }
        set { _config = value; }
    }
}
