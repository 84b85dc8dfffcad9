/*
 * Base attributes ATK, DEF and HP are 0 to 2, MAX is 3, plus aliases.
 */
using GameCommon;

public enum BaseAttrType
{
    ATK,
    DEF,
    HP,
    MAX,
    ATTACK = ATK,
    DEFENSE = DEF,
    MAX_HP = HP,
    /// <summary>
    /// These two take their numbers from ExtraAttr, not from this enum's order.
    /// </summary>
    STRENGTHEN = ExtraAttr.EQUIP_STRENGTHEN,
    QUALITY = ExtraAttr.QUALITY_COLOR,
}
