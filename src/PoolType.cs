/// <summary>
/// Object pools, one a member up to typeMax, which is their count.
/// </summary>
public enum PoolType
{
    other = 0,
    effect,
    typeMax,
}
