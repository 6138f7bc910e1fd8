/// <summary>
/// Channel name constants, each holding the same text as its identifier.
/// </summary>
public class BXChannelName {
    public const string Ralrimex = "Ralrimex";
    public const string Quatator = "Quatator";
}
