// Constants that the fight point calculation switches on as sbyte: the base attribute ids (BaseAttrType) and the quality colours (EquipQulityColors).
namespace GameObj.Assistant
{
    public static class GlobalDefine
    {
        public const sbyte ATK = (sbyte)BaseAttrType.ATK;
        public const sbyte DEF = (sbyte)BaseAttrType.DEF;
        public const sbyte HP = (sbyte)BaseAttrType.HP;
        public const sbyte QUALITY_WHITE = (sbyte)EquipQulityColors.WHITE;
        public const sbyte QUALITY_GREEN = (sbyte)EquipQulityColors.GREEN;
        public const sbyte QUALITY_BLUE = (sbyte)EquipQulityColors.BLUE;
        public const sbyte QUALITY_PURPLE = (sbyte)EquipQulityColors.PURPLE;
        public const sbyte QUALITY_ORANGE = (sbyte)EquipQulityColors.ORANGE;
        public const sbyte EQUIP_QUALITY_BLUE = QUALITY_BLUE;
        public const sbyte EQUIP_QUALITY_PURPLE = QUALITY_PURPLE;
    }
}
