/// <summary>
/// Defines shared numeric codes for message directions and families, rooms, respawn and recovery,
/// missions, player operations, servers, scenes, rankings, stages, logout reasons and PK rules.
/// Most enums fix their values explicitly, but MsgType relies on implicit counting, so its order is
/// its numbering. Several enums add alias names sharing a value with a primary member, so a switch
/// cannot list two such names as separate cases. RoomType, PvpTypeEnum and MissionType start at 1,
/// leaving the default 0 unnamed.
/// </summary>
public enum MsgDir
{
    /// <summary>
    /// Codes come in pairs whose two suffix letters are swapped, such as DIR_GS 3 and DIR_SG 4;
    /// DIR_GG and DIR_AA are their own reverse.
    /// </summary>
    DIR_GG = 0,
    DIR_CG = 1,
    DIR_GC = 2,

    DIR_GS = 3,
    DIR_SG = 4,

    DIR_GD = 5,
    DIR_DG = 6,

    DIR_SD = 7,
    DIR_DS = 8,

    DIR_GW = 9,
    DIR_WG = 10,

    DIR_SW = 11,
    DIR_WS = 12,

    DIR_WD = 13,
    DIR_DW = 14,

    DIR_GA = 15,
    DIR_AG = 16,

    DIR_CA = 17,
    DIR_AC = 18,

    DIR_AA = 19,
};

/// <summary>
/// Only TYPE_VERSION is explicit, so TYPE_MISC is 8, TYPE_HEGEMONY 9 and TYPE_MAX 18; inserting a
/// member renumbers every later one.
/// </summary>
public enum MsgType
{
    TYPE_VERSION = 0,
    TYPE_LOGIN	,
    TYPE_SCRIPT	,
    TYPE_SERVER	,
    TYPE_MOVE		,
    TYPE_CHAT	,
    TYPE_SKILL	,
    TYPE_STATE	,
    TYPE_MISC	,
    TYPE_HEGEMONY,
    TYPE_SERVICE	,

    TYPE_DATA		,

    TYPE_SCENE	,
    TYPE_RANK	,
    TYPE_RELATION	,
    TYPE_UDP_PING	,
    TYPE_LOG		,
    TYPE_ACCOUNT_SERVER, //这个不要以任一服务器类型regsvrd的服务器，通过注册而获得
    TYPE_MAX		,
};

/// <summary>
/// Values start at 1, so default(RoomType) is 0 and matches no name.
/// </summary>
public enum RoomType
{
    ROOM_NORMAL			= 1,
    ROOM_ACTIVITY		= 2,
    ROOM_PVP			= 3,
    ROOM_HEGEMONY		= 4,
};

public enum RoomState
{
    ROOM_STATE_STANDBY = 0,
    ROOM_STATE_CREATTING = 1,
    ROOM_STATE_GAMEING = 2,
};

/// <summary>
/// These values differ from RespawnRecoveryTypes, where RESPAWN_HALF is 3 and RESPAWN_FULL 4, so
/// casting between the two enums pairs different names.
/// </summary>
public enum RespawnType
{
    RESPAWN_REMOVE = 0,
    RESPAWN_POINT = 1,
    RESPAWN_CURRENT_POINT_HALF = 2,
    RESPAWN_CURRENT_POINT_FULL = 3
};

public enum RecoveryEnum
{
    //活力恢复
    RecoveryEnergy = 0,
    RecoveryPower = 1,
    EnergyRecover = RecoveryEnergy,
    PowerRecover = RecoveryPower,
};

public enum PvpAndPveCost
{
    Energy = 0,
    Power = 1,
};

public enum PvpTypeEnum
{
    Gold1 = 1,
    Gold2 = 2,
    Silver1 = 3,
    Silver2 = 4,
};

public enum PracticeStatus
{
    NONE = 0,
    NORMAL = 1,
};

public enum MissionType
{
    KillSomeOne = 1,
    ProtectSomeOne = 2,
    BeyondTimeLimit = 3,
    InTimeLimit = 4,
    KillMonsterAll = 5,
};

public enum PlayerOpTypes
{
    CREATE = 0,
    REMOVE = 1,
    ENTER_SAFE_SCENE = 2,
    ENTER_MISSION = 3,
    ENTER_ACTIVITY = 4,
    ENTER_PVP = 5,
    LEVEL_UP = 6,
    BAN_CHAT = 7,
    OBTAIN_TASK = 8,
    DELIVER_TASK = 9,
    ACTIVITY_STATUS_CHANGE = 10,
    SELECT_ACTIVITY_REWARD = 11,
    ENTER_HEGEMONY = 12,
};

public enum OwnerType
{
    NOUSE = 0,
    PLAYER = 1,			// 对应PlayerID
    GUIDLIMT = 100			//大于此值都是无用值
};

public enum ServersStatus
{
    OPEN = 0,			// 运行中
    MAINTENANCE = 1,			// 维护中
};

/// <summary>
/// DEFAULT, LOCAL_RESPAWN, NoRespawn and RESPAWNTYPE_NS_1000MS all equal RESPAWN_CURR_POS, two
/// aliases equal RESPAWN_CAMP_POS, and RESPAWN_RAND_POS has none.
/// </summary>
public enum RespawnTypes
{
    RESPAWN_CURR_POS = 0,
    RESPAWN_CAMP_POS = 1,
    RESPAWN_RAND_POS = 2,
    DEFAULT = RESPAWN_CURR_POS,
    LOCAL_RESPAWN = RESPAWN_CURR_POS,
    NoRespawn = RESPAWN_CURR_POS,
    RESPAWNTYPE_NS_1000MS = RESPAWN_CURR_POS,
    ALL_DIE = RESPAWN_CAMP_POS,
    RESPAWN_TYPE_SERVANT = RESPAWN_CAMP_POS,
};

//死亡恢复
public enum RespawnRecoveryTypes
{
    RESPAWN_REMOVE = 0,
    RESPAWN_NONE = 1,                //无
    RESPAWN_MIN = 2,                 //属性回到最低值
    RESPAWN_HALF = 3,                //属性保持死亡前的 1/2
    RESPAWN_FULL = 4,                //属性保持死亡前的
    DEFAULT = RESPAWN_REMOVE,
    REQUEST = RESPAWN_NONE,
    SpawnPoint = RESPAWN_NONE,
    FULL = RESPAWN_FULL,
    FULL_MP = RESPAWN_FULL,
    RESPAWNRECOVERYTYPE_NS_FULL = RESPAWN_FULL,
};

public enum SceneTypes
{
    SCENE_NORMAL = 0,			// 普通地图
    SCENE_SAFE = 1,			// 安全地图
    SCENE_MISSION = 2,			// 任务地图
    SCENE_PVP = 3,			// PVP地图
    SCENE_ACTIVITY = 4,	// 活动地图
    SCENE_TRAIN = 5,	// 历练
    SCENE_HEGEMONY = 6,//霸业
    SCENE_TYPE_TOWN = SCENE_SAFE,
    NORMAL = SCENE_NORMAL,
    SAFE = SCENE_SAFE,
    MISSION = SCENE_MISSION,
    PVP = SCENE_PVP,
    ACTIVITY = SCENE_ACTIVITY,
    TOWER = SCENE_TRAIN,
    HEGEMONY = SCENE_HEGEMONY,
    TOWN = SCENE_SAFE,
    SCENE_T_INTRO = SCENE_MISSION,
};

//RankType
public enum RankTypes
{
    RANK_DRAGONTOWER = 0,//有小于>=0的所有整数都视为屠龙令的当期榜单
    RANK_DRAGONTOWER_NOW = 0,//当期排行榜
    RANK_DRAGONTOWER_OLD = 1,//往期排行榜
    RANK_PVP = 8,
    RANK_HEGEMONY = 20,
};

//RefreshType
public enum RefreshType
{
    Refresh = 0, //刷新活动时会删除表记录
    NoRefresh = 1, //不刷新的数据不会被删除
}

//角色阶段
public enum PlayerGameStage
{
    GAME_ON_CREATED = -2,   //创建角色阶段
    GAME_ON_INTRO = -1,   //新手剧情阶段
    /// <summary>
    /// Stages before gaming are negative, so a check such as stage &lt; GAME_ON_GAMING catches both
    /// the creation and intro stages.
    /// </summary>
    GAME_ON_GAMING = 0,  //游戏进行阶段
    PLAYER_DIE = 1,
    PrologNone = GAME_ON_CREATED,
    NEW_PLAYER_GUILDING = GAME_ON_INTRO,
};

public enum LogOutReasons
{
    NORMAL = 0,			// 正常退出
    DISCONNECT = 1,		// 连接断开
    LOGIN_ON_OTHER_PLACE = 2,		// 在他处登录
}

public enum PkProtectTypes
{
    PKPT_NONE = 0,			// 不保护
    PKPT_CAMP = 1,			// 保护阵营
    PKPT_TEAM = 2,			// 保护队伍
}

public enum PkKillTypes
{
    KILL_PLAYER = 0,			// 杀玩家
    KILL_MONSTER = 1,			// 杀怪物
    KILL_FUNCTION_NPC = 2,			// 杀功能NPC
    KILL_TRAP = 3,	                     //杯陷阱
}

public enum PkStates
{
    PK_NORMAL = 0,
    PK_ALERT = 1,
    PK_DANGER = 2,
    PK_EX_NORMAL = 3,
    PK_EX_ALERT = 4,
    PK_EX_DANGER = 5,
    PK_EX_PROTECT = 6,
    PK_EX_BLOOD = 7,
    /// <summary>
    /// PK_STATE_MAX equals 8, the count of the states 0 to 7 above it.
    /// </summary>
    PK_STATE_MAX = 8,
}
