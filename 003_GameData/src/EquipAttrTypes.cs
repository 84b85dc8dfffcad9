using GameCommon;

/// <summary>
/// MAX equals the attribute count (3), usable as an array size or loop bound.
/// </summary>
public enum BaseAttrType
{
    ATK,
    DEF,
    HP,
    MAX
}
