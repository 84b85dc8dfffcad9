/// <summary>
/// Codes servant operations, qualities, recruit levels and recruit types; several rely on implicit
/// numbering.
/// </summary>
public enum ServantOpTypes
{
    UNKNOWN = 0,
    GENERATE_BY_ACTIVITY_REWARD,
    GENERATE_BY_MISSION_REWARD,
    GENERATE_BY_SHOP_BUY,
    GENERATE_BY_USE_GIFT,
    GENERATE_BY_USE_ITEM,

    DESTORY_BY_SHOP,
    /// <summary>
    /// From here the values part from ItemOpTypes: DESTORY_BY_TRANSPOWER is 7 where ItemOpTypes has
    /// DESTORY_BY_USE.
    /// </summary>
    DESTORY_BY_TRANSPOWER,
    DESTORY_BY_ABANDON,

    SERVANT_LEVEL_UP,
    SERVANT_TRAIN,
    SERVANT_TRAIN_RESET,
    SERVANT_UPSTAR,
    SERVANT_UPGRADE,
    SERVANT_TRANSPOWER,
};

//武将品质
public enum ServantQualities
{
    Q0 = 0, //白
    Q1 = 1, //绿
    Q2 = 2, //蓝
    Q3 = 3, //紫
    Q4 = 4, //金
    Q5 = 5, //橙
    /// <summary>
    /// EstremeGreen is 6 and EstremeBlue 7, counting on from Q5; WHITE, GREEN and BLUE alias Q0 to
    /// Q2.
    /// </summary>
    EstremeGreen,
    EstremeBlue,
    WHITE = Q0,
    GREEN = Q1,
    BLUE = Q2,
};
//武将招募等级
public enum ServantRecruitLevel
{
    RECRUIT_LEVEL1_RATE = 0,//一级招募
    RECRUIT_LEVEL2_RATE = 1,//二级招募
    RECRUIT_LEVEL3_RATE = 2,//三级招募
    RECRUIT_LEVEL4_RATE = 3,//四级招募
    RECRUIT_LEVEL5_RATE = 4,//五级招募
};
    

//武将招募类型
public enum ServantRecruitType
{
    RECRUIT_TYPE1 = 0,  //铜钱招募
    RECRUIT_TYPE2 = 1,  //元宝招募
    RECRUIT_TYPE3 = 2,  //高级元宝招募
    MAX,
};
