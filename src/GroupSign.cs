/// <summary>
/// The sign shown beside a group; 0 is none, n shows Group_sign0n.
/// </summary>
public enum GroupSign
{
    None = 0,
    Sign1 = 1,
    Sign2 = 2,
    Sign3 = 3,
}
