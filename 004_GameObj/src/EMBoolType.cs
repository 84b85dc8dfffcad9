// A yes/no flag carried as sbyte (CreatureInfo.can_be_attack_: NpcGenerator writes 0 for no).
namespace GameObj
{
    public enum EMBoolType
    {
        EMBT_NO = 0,
    }
}
