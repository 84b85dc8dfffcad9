/*
 * Three equipment ranges, numbered from LONG as 0 to SHORT as 2.
 */
using GameCommon;

public enum EquipRange
{
    LONG,
    MID,
    SHORT
}
