/// <summary>
/// Which loaded resources a call covers.
/// </summary>
public enum ResourceScope
{
    All,
}
