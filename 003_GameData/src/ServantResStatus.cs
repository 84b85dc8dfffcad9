//武将资源显示状态
public enum ServantStatus
{
    /// <summary>
    /// This is the display state of a servant. ServantSLGStatus below tracks the separate activity
    /// state.
    /// </summary>
    SERVANT_FREE = 0,       //Free
    SERVANT_FIGHTTING = 1,       //War
    SERVANT_ASSIST = 2,       //Assist
    SERVANT_PLATTING = 3,       //Embattle
    SERVANT_DELETE = 4,       //随从武将已删除
    IN_BATTLE = SERVANT_FIGHTTING,
    normal = SERVANT_FREE,
    FIGHT = SERVANT_FIGHTTING,
    Fight = SERVANT_FIGHTTING,
    INBATTLE = SERVANT_FIGHTTING,
    SERVANT_STATUS_RUNE = SERVANT_FIGHTTING,
    ASSIST = SERVANT_ASSIST,
    Assist = SERVANT_ASSIST,
    SERVANT_STATUS_ASSIST = SERVANT_ASSIST,
    SLEEP = SERVANT_ASSIST,
    Eliminator = SERVANT_DELETE,
    SS_Fight = SERVANT_FIGHTTING,
};

//武将资源显示状态
public enum ServantSLGStatus
{
    /// <summary>
    /// The activity states have their own numbering. SERVANT_NONE = 0 is idle.
    /// </summary>
    SERVANT_NONE = 0,      //空闲状态
    SERVANT_PRACTICE = 1,       //练兵
    SERVANT_RESIDENCE = 2,       //舍命
    SERVANT_DEFEND = 3,       //雇佣
};

/// <summary>
/// 条件枚举类型
/// </summary>
public enum TCCountCommonTypes
{
    /// <summary>
    /// Single-count conditions use 10 to 31 and double-count conditions start at 100, so the two
    /// kinds never share a code.
    /// </summary>
    PassNormalMission = 10,			    // 闯过几次普通副本？
    PassEliteMission = 11,			    // 闯过几次精英副本？
    PassHeroMission = 12,			    // 闯过几次英雄副本？
    PassAnyMission = 13,			    // 闯过几次任意类型副本？
    HasGold = 14,					    // 拥有一定数量的元宝数？
    HasSilver = 15,					    // 拥有一定数量的铜钱数？
    UseGold = 16,					    // 消耗一定数量的元宝数？
    UseSilver = 17,				        // 消耗一定数量的铜钱数？
    EnhanceEquip = 18,					// 强化几次装备？
    MergeEquip = 19,			        // 合成几件装备？
    StarUpgradeEquip = 20,		        // 装备升几次星？
    TrainServant = 21,			        // 历练几次武将？
    RankUpgradeServant = 22,	        // 武将进阶几次？
    StarUpgradeServant = 23,	        // 武将升几次星？
    SignedUp = 24,	        		    // 是否完成签到
    HaveDinner = 25,			        // 是否完成吃饭
    TowerRush = 26,			            // 闯过几层塔？
    PK = 27,					        // PK几次？
    Plunder = 28,				        // 掠夺几次？
    Recruit = 29,						// 招募几次？
    DailyTask = 30,						// 完成几个日常任务？
    Collect = 31,						// 完成几个文章收集件？
};
/// <summary>
/// 双数字条件类型
/// </summary>
public enum TCDoubleCountTypes
{
    /// <summary>
    /// These codes start at 100 so they stay apart from TCCountCommonTypes, 10 to 31.
    /// </summary>
    RecruitServant = 100,
    CheckEquipment = 101,
    HaveEquipmentStar = 102,
    HaveServantStar = 103,
    HaveServantRank = 104,
    HasTalent = 105,
};
