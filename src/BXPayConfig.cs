/**
 *
 * 计费配置管理
 *
 */
public class BXPayConfig
{
	private BXGamePayConfig _config;
	
	public BXGamePayConfig Config {
		get { return _config; }
		set { _config = value; }
	}
	
	//获取

	public BXPayItemData GetItemData(string name) {
		// Returns null instead of throwing when no config is set, its table is null, or the name
		// is absent.
		if (_config == null || _config.items == null || !_config.items.ContainsKey (name)) {
			return null;
		}
		return _config.items [name];
	}
}
