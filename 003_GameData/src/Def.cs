/// <summary>
/// Declares three enums: sources for fate introductions, kinds of fate relation, and extra
/// attribute keys, several of which share a value with another key.
/// </summary>
public enum FateIntroductionType
{
    DailyLevel,
    HeroLevel,
    HeroChallenge,
    GambleShop,
    Robbery,
    Drinking,
    DragonTower,
    Chest,
    VipGiftPackage,
    SignGiftPackage,
    GameShop,
    BuyGiftPackage,
    EmperorTask,
    SecretShop,
}

public enum FateRelationType
{
    HumanBeing,	// 武将
    MatrixMethod, // 阵法
    Equipment, // 装备
    Talent,    // 绝技
}

public enum ExtraAttr
{
    EQUIP_STRENGTHEN,		// 装备强化
    EQUIP_STAR,				// 装备星级
    QUALITY_COLOR,			// 武将进阶
    TALENT_LEVEL,			// 绝技等级
    MIX_EXP,                // 合成经验
    /// <summary>
    /// These aliases reuse existing values: QUALITY is 2, and EAT_LEVEL and LEVEL are both 3, so
    /// comparisons and switches cannot tell them apart from QUALITY_COLOR and TALENT_LEVEL.
    /// </summary>
    QUALITY = QUALITY_COLOR,
    EAT_LEVEL = TALENT_LEVEL,
    LEVEL = TALENT_LEVEL,
    /// <summary>
    /// This is 5, one past MIX_EXP. Without the explicit value it would follow LEVEL as 4 and clash
    /// with MIX_EXP.
    /// </summary>
    Old_Player_New_Item = MIX_EXP + 1, // 新物品标记
}
