/// <summary>
/// Plain holder for an account's uid, user name and password strings.
/// </summary>
public class BXSDKAccountCacheInfo
{
    public string uid;
    public string userName;
    public string password;
}
