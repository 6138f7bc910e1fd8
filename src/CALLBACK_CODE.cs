/// <summary>
/// Result codes handed to the SDK callbacks.
/// </summary>
public static class CALLBACK_CODE
{
    public const int fail = 0;
    public const int success = 1;
    public const int processed = 66;
}
