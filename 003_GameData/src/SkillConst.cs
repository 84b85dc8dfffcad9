/// <summary>
/// Codes skill target types, pass-through behavior and skill kinds, with aliases over each.
/// </summary>
public enum SkillTargetType//战法战术作用的目标类型
{
    TARGET_BOTH = 0,    //攻击自身或敌人（空击）
    TARGET_ENEMY = 1,   //只攻击敌人
    TARGET_FRIEND = 2,  //只支援队友
    BOTH = TARGET_BOTH,
    ENEMY = TARGET_ENEMY,
    FRIEND = TARGET_FRIEND,
    /// <summary>
    /// SELF shares value 2 with FRIEND, not with TARGET_BOTH.
    /// </summary>
    SELF = TARGET_FRIEND,
};

///穿透对有某状态的生物效果
public enum SkillThroughType
{
    ALL                     = 0,                //穿透所有
    BATI_FASTMOVE           = 1,                //穿透位移,不穿透普通单位
    NONE                    = 2,                //不穿透
    /// <summary>
    /// BrokeMove has no explicit value and takes 3, one past NONE.
    /// </summary>
    BrokeMove,
    NotThroughable = NONE,
    BrokeFastMove = BATI_FASTMOVE,
};

//战法战术类型
public enum SkillTypes
{
	NORMAL,		//普通
	POWER_STORE,//充能
	ULT,		//总纲
	STORE_POWER = POWER_STORE,
	ULTRA = ULT,
	ANGER = ULT,
};
