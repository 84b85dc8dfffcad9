/*
 * Job values for equipment; NOJOB is -1, so SHOOTER is 0 and FIGHTER 5.
 */
using GameCommon;

public enum EquipUseJob
{
    NOJOB = -1,
    SHOOTER,
    COUNSELLOR,
    STRONGMAN,
    BRAVEMAN,
    WARRIOR,
    FIGHTER
}
