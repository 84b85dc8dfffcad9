/*
 * Defines global, int-backed enumerations for operation, message-ID, attribute, state, reason and
 * type codes. Many enums give one value several names by setting a member equal to an earlier one.
 * Code written with any of those names compares equal, and two such names can't both be case
 * labels in one switch. A member with no explicit value takes the previous member's value plus
 * one, which is how some late members land on numbers already in use.
 */
using GameCommon.Net;
using GameCommon.Pool;
using GameCommon;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
public enum AccountOpTypes : int 
{
    CREATE = 0,
    REMOVE = 1,
    LOGIN = 2,
    LOGOUT = 3,
    BAN = 4,
    FREE = 5,
}
/// <summary>
/// Values run from 0 to 18 with no gaps. The register request (15) sits between the login-check
/// request (14) and its response (16).
/// </summary>
public enum AccountServerMsgIDs : int 
{
	PLATFORM_PAY_BACK = 0,
	ORDER_DATA_SAVE_DB = 1,
	ORDER_RAWDATA_SAVE_DB = 2,
	SDK_REQUEST_LOG = 3,
	PLATFORM_UPDATE_ACCOUNT_FLAG_REQ = 4,
	PLATFORM_UPDATE_ACCOUNT_FLAG_RSP = 5,
	REQUEST_PAY_ORDER_REQ = 6,
	REQUEST_PAY_ORDER_RSP = 7,
	REQUEST_PAY_ORDER_DB_REQ = 8,
	REQUEST_PAY_ORDER_DB_RSP = 9,
	SDK_PAY_ORDER_BACK_DB_REQ = 10,
	SDK_PAY_ORDER_BACK_DB_RSP = 11,
	REQ_SERVER_LIST_DB_REQ = 12,
	REQ_SERVER_LIST_DB_RSP = 13,
	REQ_LOGIN_CHECK_REQ = 14,
	REQ_REGISTER_CDKEY_REQ = 15,
	REQ_LOGIN_CHECK_RSP = 16,
    CHECK_CDKEY_REQ = 17,
    CHECK_CDKEY_RSP = 18,
}
public enum ActivityRewardItemType : int 
{
    ITEM = 0,
    COVENANT = 1,
    SERVANT = 2,
}
/// <summary>
/// Only 0 through 5 are distinct values; every later member aliases one of them. Calling ToString
/// on an aliased value returns one of its names, and which one is not specified.
/// </summary>
public enum ActivityType : int 
{
    JBPActivity = 0,
    DefendActivity = 1,
    TaskActivity = 2,
    SignActivity = 3,
    EatChickenActivity = 4,
    CostSignActivity = 5,
    ACTIVITY_TYPE_DRAGON_TOWER = DefendActivity,
    Defend = DefendActivity,
    ACT_DEFEND = DefendActivity,
    ACT_JBP = JBPActivity,
    Mission = TaskActivity,
    /// <summary>
    /// Chained alias: ACTIVITY_TYPE_DRAGON_TOWER is DefendActivity, so this name is 1 as well.
    /// </summary>
    JingluManjuan = ACTIVITY_TYPE_DRAGON_TOWER,
    JBP = JBPActivity,
    DEFEND_GATE = DefendActivity,
    TASK = TaskActivity,
    SIGN = SignActivity,
    EAT = EatChickenActivity,
}
public enum AtlasHandBookFateType : int 
{
    Servant = 0,
    Equip = 1,
    Talent = 2,
}
public enum AttrTypes : int 
{
    ATTR_ATK = 0,
    ATTR_DEF = 1,
    ATTR_HP = 2,
    ATTR_HIT = 3,
    ATTR_CRT = 4,
    ATTR_EVA = 5,
    ATTR_SPEED = 6,
    ATTR_ATK_NEGLECT = 7,
    ATTR_DEF_NEGLECT = 8,
    ATTR_DODGE = 9,
    ATTR_NOHIT = 10,
    ATTR_DAMAGE_INCREASE = 11,
    ATTR_HURT_DECREASE = 12,
    ATTR_HURT_REFLECT = 13,
    ATTR_SUCK_HP = 14,
    ATTR_ATK_NEGLECT_RATE = 15,
    ATTR_DEF_NEGLECT_RATE = 16,
    ATTR_DODGE_RATE = 17,
    ATTR_NOHIT_RATE = 18,
    ATTR_DAMAGE_INCREASE_RATE = 19,
    ATTR_HURT_DECREASE_RATE = 20,
    ATTR_HURT_REFLECT_RATE = 21,
    ATTR_SUCK_HP_RATE = 22,
    ATTR_HURT_ANGER = 23,
    ATTR_DAMAGE_ANGER = 24,
    /// <summary>
    /// The 25 stat values end at 24, so ATTR_MAX is 25. Aptitude takes 26 implicitly, one past
    /// ATTR_MAX.
    /// </summary>
    ATTR_MAX = 25,
    Aptitude,
    AT_STRENGTH = ATTR_ATK,
    AT_INTELLIGENCE = ATTR_DEF,
    AT_PHYSIQUE = ATTR_HP,
    TypeAtk = ATTR_ATK,
    TypeDef = ATTR_DEF,
    TypeHP = ATTR_HP,
    Phy_Att = ATTR_ATK,
    Phy_Def = ATTR_DEF,
    Hp_Max = ATTR_HP,
    Hp = ATTR_HP,
    /// <summary>
    /// Implicit value: the previous member, Hp, is ATTR_HP = 2, so MAGIC_ATK is 3, the same value
    /// as ATTR_HIT.
    /// </summary>
    MAGIC_ATK,
    ATK = ATTR_ATK,
    DEF = ATTR_DEF,
    HP = ATTR_HP,
    Atk = ATTR_ATK,
    Def = ATTR_DEF,
    MaxHp = ATTR_HP,
    Hit = ATTR_HIT,
    Dodge = ATTR_DODGE,
    HurtAnger = ATTR_HURT_ANGER,
    DamageAnger = ATTR_DAMAGE_ANGER,
    PHYSICS_ATK = ATTR_ATK,
}
/// <summary>
/// BGS_MAX, 18, equals the number of states before it (0 to 17).
/// </summary>
public enum BaseGameStateIDs : int 
{
    BGS_INVALID = 0,
    BGS_SPAWN = 1,
    BGS_FREE = 2,
    BGS_FIGHT = 3,
    BGS_DIE = 4,
    BGS_PATROL = 5,
    BGS_BACK_TO_RESPAWN_POS = 6,
    BGS_ALERT = 7,
    BGS_FOLLOW = 8,
    BGS_TRANSMIT = 9,
    BGS_TRANSMIT_COMPLETE = 10,
    BGS_MATCH_INSTANCE = 11,
    BGS_HEGEMONY_MATCH = 12,
    BGS_REMOVE = 13,
    BGS_DISCONNECT = 14,
    BGS_LEAVE_SCENE = 15,
    BGS_EXIT_SCENE = 16,
    BGS_TASK = 17,
    BGS_MAX = 18,
}
public enum BattleLevelTypes : int 
{
    NORMAL = 0,
    ELITE = 1,
    HERO = 2,
    /// <summary>
    /// Implicit value HERO + 1 = 3, the only value in this enum that has no alias.
    /// </summary>
    Same,
    GENERAL = NORMAL,
    BLT_GENERAL = NORMAL,
    BLT_ELITE = ELITE,
    BLT_HERO = HERO,
    BLT_NORMAL_EQUIP_COPY = NORMAL,
    BLT_SPECIAL_EQUIP_COPY = ELITE,
    BLT_BOSS_MISSION = HERO,
    BATTLE_LEVEL_TYPE_NORMAL = NORMAL,
    BATTLE_LEVEL_TYPE_ELITE = ELITE,
    Normal = NORMAL,
    General = NORMAL,
    NormalMission = NORMAL,
    Elite = ELITE,
    EliteMission = ELITE,
    Hero = HERO,
}
public enum BattleOpenFlagEnum : int 
{
    CLOSE = 0,
    OPEN = 1,
}
public enum BattlePassRewaedEnum : int 
{
    NormalPassReward = 0,
    NormalPerfectReward = 1,
    ElitePassReward = 2,
    ElitePerfectReward = 3,
}
public enum BattleRecordType : int 
{
    ATTACK = 0,
    DEFENSE = 1,
}
public enum BlockType : int 
{
    STUFF_BLOCK = 0,
    EQUIP_BLOCK = 1,
    TALENT_BLOCK = 2,
    SMALL_BLOCK = STUFF_BLOCK,
}
/// <summary>
/// Each value is a single bit, so values can be combined with | and tested with &amp;. For example,
/// CAUSE_EVA_CALC | CAUSE_HURT_AFTER_CALC is 0x22. Bit 0x1 is unassigned. The enum has no Flags
/// attribute, so ToString on a combination gives the number, not the names.
/// </summary>
public enum BuffPassiveTypes : int 
{
	CAUSE_EVA_CALC = 0x2,
	CAUSE_DAMAGE_EFFECT_CALC = 0x4,
	CAUSE_HURT_EFFECT_CALC = 0x8,
	CAUSE_DAMAGE_AFTER_CALC = 0x10,
	CAUSE_HURT_AFTER_CALC = 0x20,
}
/// <summary>
/// Also single bits, 1 to 8. Because NONE is 1 rather than 0, default(BuffTypes), which is 0,
/// matches no member.
/// </summary>
public enum BuffTypes : int 
{
    NONE = 1,
    BENEFICIAL = 2,
    HARMFUL = 4,
    TALENT = 8,
    BUFFT_BENEFICIAL = BENEFICIAL,
    BUFFT_HARMFUL = HARMFUL,
}
public enum BuildServantPosType : int 
{
    DEFAULT = 0,
}
public enum BulletFlyType : int 
{
    LINE = 0,
    PARABOLA = 1,
    BFT_LINE = LINE,
    BFT_PARABOLA = PARABOLA,
    BulletFlyType_Line = LINE,
    BulletFlyType_Parabola = PARABOLA,
}
/// <summary>
/// MAX, 1, equals the number of members before it.
/// </summary>
public enum BusinessType : int 
{
    ACCUMRECHARGE = 0,
    MAX = 1,
}
public enum BuyTimesLimitType : int 
{
    NOLIMIT = 0,
    EVERYDAY = 1,
    TOTAL = 2,
}
/// <summary>
/// The ECH_ names reuse the same three values: ECH_NORMAL equals NONHIT (1) and ECH_CRIT equals HIT
/// (2).
/// </summary>
public enum CalcHitTypes : int 
{
    DODGE = 0,
    NONHIT = 1,
    HIT = 2,
    ECH_DODGE = DODGE,
    ECH_NORMAL = NONHIT,
    ECH_CRIT = HIT,
}
public enum ChatChannelTypes : int 
{
    CHANNEL_WORLD = 0,
    CHANNEL_FACTION = 1,
    Word = CHANNEL_WORLD,
    Guild = CHANNEL_FACTION,
}
public enum ChatMessageTypes : int 
{
    MESSAGE_PLAYER = 0,
    MESSAGE_SYSTEM = 1,
}
/// <summary>
/// Silver = 0 and Gold = 1 match CostType. The two are still distinct types, so moving a value from
/// one to the other needs a cast.
/// </summary>
public enum CommodityPayType : int 
{
    Silver = 0,
    Gold = 1,
    Item = 2,
    Soul = 3,
    Wakan = 4,
}
public enum CostType : int 
{
    Silver = 0,
    Gold = 1,
}
public enum DBConnectResults : int 
{
	RET_SUCCESS = 0,
	RET_FAILED = 1,
}
/// <summary>
/// Numbering is in one run from 0 to 45: OTHER_OP = 37, then the reasons only the client names;
/// the members after those are other names of earlier ones.
/// </summary>
public enum DataChangeReasons : int 
{
    UNKNOWN = 0,
    ACTIVITY_REWARD = 1,
    JBP_REWARD = 2,
    SIGN_UP_REWARD = 3,
    SEEK_HERO = 4,
    BATTLE_REWARD = 5,
    MISSION_REWARD = 6,
    SHOP_OP = 7,
    SECRETSHOP_OP = 8,
    SECRETSHOP_RESET = 9,
    USE_GIFT = 10,
    USE_ITEM = 11,
    SERVANT_EMPLOY = 12,
    SERVANT_HANDSEL = 13,
    SERVANT_TRANSPOWER = 14,
    SERVANT_TRAIN = 15,
    SERVANT_INHERITANCE = 16,
    EQUIP_STRENGTHEN = 17,
    EQUIP_MIX = 18,
    EQUIP_SPLIT = 19,
    EQUIP_UPSTAR = 20,
    EQUIP_UPGRADE = 21,
    SKILL_OP = 22,
    EQUIP_OP = 23,
    TASK_OP = 24,
    TALENT_OP = 25,
    HEGEMONY_OP = 26,
    RECHARGE_OP = 27,
    PVP_OP = 28,
    MISSION_RESPAWN = 29,
    DRAGON_TOWER_RESPAWN = 30,
    MISSION_TRY_COUNT_RESET = 31,
    RECOVERY_NOBUY = 32,
    BUY_ENERGY = 33,
    BUY_POWER = 34,
    BUY_VIP_GIFT = 35,
    EMAIL_ATTACHMENT = 36,
    OTHER_OP = 37,
    ITEM_ADD,
    ITEM_GM_OPERATOR,
    ITEM_HALF_EXPIRE,
    ITEM_REPLACE,
    ITEM_REFINE_ADD,
    SERVANT_ADD,
    ACCESSOR_ADD,
    MILLET_ADD,
    /// <summary>
    /// Each of these names maps onto an earlier reason. For example, ITEM_BY_TASK and
    /// SERVANT_BY_TASK are both 24 (TASK_OP), so a stored 24 can't tell them apart.
    /// </summary>
    ITEM_BY_TASK = TASK_OP,
    SERVANT_BY_TASK = TASK_OP,
    ITEM_LEVELUP_ADD = EQUIP_UPGRADE,
    ITEM_DECOMPOSE_ADD = EQUIP_SPLIT,
    ITEM_MONSTER_DROP = BATTLE_REWARD,
    ITEM_ACTIVITY = ACTIVITY_REWARD,
    DATA_CHEST_DROP_ITEM = USE_GIFT,
    SERVANT_RESUIT_SUCCESS = SERVANT_EMPLOY,
}
/// <summary>
/// Values run from 0 to 49 with no gaps. A request and its response aren't always neighbours:
/// DATA_GET_EMAIL_BODY_DATA is 6 and its _RSP is 13.
/// </summary>
public enum DataMsgIDs : int 
{
	DATA_CONNECT_STATUS = 0,
	DATA_SAVE_PLAYER_DATA = 1,
	DATA_SAVE_PLAYER_FULL_DATA = 2,
	DATA_UPDATE_CONSIGNMENT_WORTH_DATA = 3,
	DATA_DELETE_CONSIGNMENT_INFO_DATA = 4,
	DATA_ADD_GMEMAIL_INFO_DATA = 5,
	DATA_GET_EMAIL_BODY_DATA = 6,
	DATA_GET_EMAIL_ATTACHMENT_DATA = 7,
	DATA_GET_EMAIL_LIST_DATA = 8,
	DATA_DELETE_READED_EMAIL_DATA = 9,
	DATA_SEND_TIMER_EMAIL_DATA = 10,
	DATA_ADD_SYSEMAIL_DATA = 11,
	DATA_ADD_GMEMAIL_DATA_RSP = 12,
	DATA_GET_EMAIL_BODY_DATA_RSP = 13,
	DATA_EMAIL_LIST_DATA_UPDATE = 14,
	DATA_INFORM_RECEIVE_EMAIL = 15,
	DATA_RECEIVE_COMMON_EMAIL_DATA = 16,
	DATA_ADD_EMAIL_DATA_RSP = 17,
	DATA_SEND_EMAIL_RESULT_RSP = 18,
	DATA_ADD_OR_UPDATE_EMAIL = 19,
	DATA_GET_EMAIL_ATTACHMENT_DATA_RSP = 20,
	DATA_UPDATE_EMAIL_INFO = 21,
	DATA_DELETE_READED_EMAIL_RSP = 22,
	DATA_GET_TIMER_EMAIL_DATA_REQ = 23,
	DATA_GET_TIMER_EMAIL_DATA_RSP = 24,
	DATA_UPDATE_ACCUMULATED_POINT_DATA = 25,
	DATA_GET_PERSONAL_LEVEL_RANK_INFO_LIST = 26,
	DATA_GET_PERSONAL_LEVEL_RANK_INFO_LIST_RSP = 27,
	DATA_SYNC_PERSONAL_LEVEL_RANK_INFO_LIST = 28,
	DATA_GET_PERSONAL_WEALTH_RANK_INFO_LIST = 29,
	DATA_GET_PERSONAL_WEALTH_RANK_INFO_LIST_RSP = 30,
	DATA_GET_RAND_NAMES = 31,
	DATA_GET_RAND_NAMES_RSP = 32,
	DATA_REMOVE_RAND_NAME = 33,
	DATA_SEND_RAND_NAMES_TO_WS = 34,
	DATA_SYNC_PERSONAL_WEALTH_RANK_INFO_LIST = 35,
	DATA_SAVE_MULTI_PLAYER_FULL_DATA = 36,
	DATA_ACTIVE_PLAYER = 37,
	DATA_ADD_RELATION_DATA = 38,
	DATA_REMOVE_RELATION_DATA = 39,
	DATA_RANK_STORE_DB = 40,
	DATA_RANK_GET_DB_REQ = 41,
	DATA_RANK_GET_DB_RSP = 42,
	DATA_RANK_REQUEST_DETAIL_DB = 43,
	DATA_RANK_RESPONE_DETAIL_DB = 44,
	DATA_HEGEMONY_GET_RANK_LIST_REQ = 45,
	DATA_HEGEMONY_GET_RANK_LIST_RSP = 46,
	DATA_GET_PLAYER_FIGHT_SERVANT_INFO_REQ = 47,
	DATA_GET_PLAYER_FIGHT_SERVANT_INFO_RSP = 48,
	DATA_END_WORK = 49,
}
/// <summary>
/// MAX, 3, equals the number of members before it.
/// </summary>
public enum DieType : int 
{
    NORMAL = 0,
    FLY = 1,
    DAMAGE = 2,
    MAX = 3,
}
public enum DirtyBroadCastFlag : int 
{
    EmployLibUpdate = 0,
    ActivityUpdate = 1,
}
public enum DragonTowerGameState : int 
{
    None = 0,
    Continue = 1,
    Gaming = 2,
    Finished = 3,
    Respawn = 4,
    GiveUp = 5,
    Over = 6,
}
public enum DragonTowerType : int 
{
    WIPEOUT = 0,
    BUMPERHARVEST = 1,
    SKYBLESSING = 2,
    GODDECLINE = 3,
    SCOURGE = 4,
    BURST = 5,
    BOSS = 6,
}
public enum EMAIL_TYPE : int 
{
    SYSTEM_EMAIL_TYPE = 0,
    PERSON_EMAIL_TYPE = 1,
}
public enum EatChickenType : int 
{
    LUNCH = 0,
    DINNER = 1,
}
/// <summary>
/// The EFFECT_TYPE_ names alias the first four members in order, 0 to 3.
/// </summary>
public enum EffectType : int 
{
    NORMAL = 0,
    NORMAL_SOUND = 1,
    HURT_SOUND = 2,
    HURT = 3,
    EFFECT_TYPE_NORMAL = NORMAL,
    EFFECT_TYPE_HIT_TATUS = NORMAL_SOUND,
    EFFECT_TYPE_HIT_TARGET_TATUS = HURT_SOUND,
    EFFECT_TYPE_HIT_EFFECT = HURT,
}
