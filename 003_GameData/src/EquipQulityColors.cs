/*
 * Five quality colours 0 to 4, MAX is 5, and SSS aliases ORANGE (4).
 */
using GameCommon;

public enum EquipQulityColors
{
    WHITE,
    GREEN,
    BLUE,
    PURPLE,
    ORANGE,
    MAX,
    SSS = ORANGE,
}
