//纹章的类型（第一层分类）
public enum TalentType
{
    SkillType = 0,//第一种纹章类型
    TacticalType = 1,//第二种纹章类型
};

//纹章1级所在位置属性枚举
public enum TalentPosType
{
    /// <summary>
    /// 0 is the slot for the level 1 talent. The element positions are 1 to 4.
    /// </summary>
    FirstTalent = 0,//第一个就是1级所需纹章，第二个就出现2级以上
    GroundTalent = 1,
    WaterTalent = 2,
    FireTalent = 3,
    WindTalent = 4,
};
