/*
 * Plugin entries keyed by name, each carrying a JSON string of parameters. Init must run after
 * deserialization: it makes each bean parse configData into its param dictionary. Until then
 * GetParam sees an empty dictionary and returns "" for every key. GetParam also returns "" when
 * param is null or the key is missing.
 */
using System.Collections.Generic;

/// <summary>
/// 插件配置
/// </summary>
public class BXPluginConfig
{
    public Dictionary<string, BXPluginBean> plugin;

    public void Init()
    {
        if (plugin != null)
        {
            foreach (BXPluginBean info in plugin.Values)
            {
                info.ConvertDic();
            }
        }

    }
}
/// <summary>
/// 插件信息
/// </summary>
public class BXPluginBean
{
    /// <summary>
    /// 插件接口类PATH
    /// /// </summary>
    public string classPath;

    /// <summary>
	/// 插件参数
	/// /// </summary>
    public string configData;
    private BXPluginConfigData param = new BXPluginConfigData();


    public void ConvertDic()
    {
        param = LitJson.JsonMapper.ToObject<BXPluginConfigData>(configData);
    }

    public string GetParam(string key)
    {
        if (param != null && param.datas.ContainsKey(key))
        {
            return param.datas[key];
        }
        return "";
    }
}

public class BXPluginConfigData
{
    public Dictionary<string, string> datas= new Dictionary<string, string>();
}
