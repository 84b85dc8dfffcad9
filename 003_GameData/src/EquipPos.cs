/*
 * Five equipment positions numbered 0 to 4, with CLOTHES aliasing CLOTH (1).
 */
using GameCommon;

public enum EquipPos
{
    WEAPON,
    CLOTH,
    HELMET,
    WRIST,
    ACCESSORY,
    CLOTHES = CLOTH,
}
