// Attribute ids that EquipComponent hands to Creature.AddAttrChange: the AttrTypes ids as sbyte; a *_RATE id names the same attribute, its value going to the rate change.
namespace GameObj
{
    public static class CreatureDataTypes
    {
        public const sbyte ATTACK = (sbyte)AttrTypes.ATTR_ATK;
        public const sbyte DEFENSE = (sbyte)AttrTypes.ATTR_DEF;
        public const sbyte MAX_HP = (sbyte)AttrTypes.ATTR_HP;
        public const sbyte ATTACK_RATE = ATTACK;
        public const sbyte DEFENSE_RATE = DEFENSE;
        public const sbyte MAX_HP_RATE = MAX_HP;
    }
}
