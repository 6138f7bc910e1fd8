/// <summary>
/// Holds UIPrefabPath, a folder path prefix ending in a slash.
/// </summary>
public class FUIPath
{
    public const string UIPrefabPath = "UIInterface/";
}
