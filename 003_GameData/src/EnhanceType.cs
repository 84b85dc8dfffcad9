/// <summary>
/// Four enhance kinds, numbered 0 to 3 in declaration order.
/// </summary>
public enum EnhanceType
{
    Fighting,
    Gold,
    Coin,
    Resources,
}
