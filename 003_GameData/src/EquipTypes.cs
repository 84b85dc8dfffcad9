/*
 * Six equipment types numbered 0 to 5 in declaration order.
 */
using GameCommon;

public enum EquipTypes
{
    WEAPON,
    HEAD,
    CLOTH,
    SHOES,
    PIFENG,
    RING
};
