using System.Collections.Generic;

public class BXNotifyDataBean
{
    /// <summary>
	/// 区分不同Notify的Id
	/// </summary>
    public string id;
    /// <summary>
	/// 区分同一Notify不同的 类型
	/// 渠道处理模式下， 1为成功 ，0为失败, 66正在处理中 99为退出游戏
    /// 插件为自定义
	/// </summary>
    public int type;
    public Dictionary<string, string> param;

}

public class BXHandlerNotifyBean
{
    public string handlerName;
    public string methodName;
    public string methodParam;
}
