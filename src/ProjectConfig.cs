/// <summary>
/// 用户做项目改动时参考
/// </summary>
public class ProjectConfig
{
	/// <summary>
	/// 游戏管理组件ID
	/// </summary>
	public const string GAME_MANAGE_PATH = "2001";
}
