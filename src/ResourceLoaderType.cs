/// <summary>
/// Where resources are loaded from.
/// </summary>
public enum ResourceLoaderType
{
    TypeResources,
}
