/// <summary>
/// There are 19 values, 0 to 18. Arrays indexed by this enum need length 19.
/// </summary>
public enum SceneOperationTypes//若增加或减少类型、一定要修改对应的常量数组大小
{
    MOVE = 0,         //站立
    MOVE_FORWARD = 1, //前进
    CANCEL_MOVE = 2,  //停止移动
   
    SUMMON_ASSIST_SERVANT = 3,  //召唤侍卫
    
    SKILL_START = 4,  //开始瞄准
    SKILL_STAGE = 5,  //开始蓄力
    SKILL_HIT = 6,    //出发瞬间
    SKILL_CANCEL = 7, //出发取消
    SKILL_OVER = 8,   //战法结束
    
    BUFF_ATTACHE = 9,      //Buff添加
    BUFF_PASSIVE = 10,     //持续性Buff
    BUFF_INTERRUPT = 11,   //Buff免疫
    BUFF_PERIOD = 12,      //周期性Buff
    BUFF_DETACHE = 13,     //Buff移除

    BULLET_FLY = 14,     //子弹渐进
    BULLET_STANDBY = 15, //子弹驻留
    BULLET_BOMB = 16,    //子弹启动
    BULLET_DESTORY = 17, //子弹爆炸
    /// <summary>
    /// BULLET_HIT = 18 is the last index, so arrays sized by this enum have 19 slots.
    /// </summary>
    BULLET_HIT = 18, //Bullet File Because Of Added Buff
};

public enum SelfLookingDataTypes
{
    /// <summary>
    /// Values up to FIRST_REFRESH_STATUS are implicit, 0 to 19. ATK_UPDATE is pinned at 20, so
    /// adding a member above it would collide with ATK_UPDATE.
    /// </summary>
    LEVEL_UPDATE,		//玩家等级升级	玩家自己知道
    EXP_UPDATE,			//玩家经验		玩家自己知道	
    VIP_LEVEL_UPDATE,	//玩家VIP等级	玩家自己知道	
    VIP_EXP_UPDATE,		//玩家VIP经验	玩家自己知道	

    ATK_TRAIN_POINT_UPDATE,	//玩家体魄(玩家自己知道)
    DEF_TRAIN_POINT_UPDATE,		//玩家魂魄(玩家自己知道)
    HP_TRAIN_POINT_UPDATE,		//玩家魔法(玩家自己知道)
    TALENT_POINT_UPDATE,		//玩家武学点数(玩家自己知道)

    GOLD_UPDATE,		//元宝			玩家自己知道	
    SILVER_UPDATE,		//铜钱			玩家自己知道
    ENERGY_UPDATE,
    POWER_UPDATE,
    SOUL_UPDATE,
    WAKAN_UPDATE,
    REFRESH_TIMES_DPDATE,
    SILVER_UPDATE_TIME,
    ENERGY_UPDATE_TIME_RESTORE,
    POWER_UPDATE_TIME_RESTORE,
    DAILY_CHARGE,
    FIRST_REFRESH_STATUS,

    /// <summary>
    /// The attribute updates start at 20 and run to MAX_HP_UPDATE = 25.
    /// </summary>
    ATK_UPDATE = 20,	//玩家攻击(玩家自己知道)
    DEF_UPDATE,		//玩家防御(玩家自己知道)
    HP_UPDATE,			//玩家生命(玩家自己知道)
    HIT_UPDATE,		//玩家命中(玩家自己知道)
    CRT_UPDATE,		//玩家暴击(玩家自己知道)
    MAX_HP_UPDATE,			//玩家生命(玩家自己知道)
};
