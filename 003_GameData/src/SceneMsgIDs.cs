/// <summary>
/// Assigns explicit, contiguous codes 0 to 62 to scene messages covering scene and instance
/// resources, room creation and updates, entering and leaving rooms, instance matching, instance
/// creation and removal, scene changes, personal instances, in-scene operations and RPC, and PVP
/// and mission results. Most requests sit directly before their response, as with
/// SCENE_CREATE_INSTANCE_REQ 31 and SCENE_CREATE_INSTANCE_RSP 32, while push notices have no
/// partner. Because every value is written out, codes stay fixed when lines are reordered.
/// </summary>
public enum SceneMsgIDs
{
    SCENE_ADD_SCENE = 0,
    SCENE_ADD_SCENE_RSP = 1,
    SCENE_REMOVE_SCENE = 2,

    SCENE_ADD_INSTANCE_RESES_REQ = 3,
    SCENE_REMOVE_INSTANCE_RESES_REQ = 4,

    /// <summary>
    /// Three creation requests, codes 5 to 7, share one response code, SCENE_CREATE_ROOM_RSP at 8.
    /// </summary>
    SCENE_CREATE_ROOM_REQ = 5,//请求场景服务器创建DCS实例房间
    SCENE_CREATE_ACTIVITY_ROOM_REQ = 6,
    SCENE_CREATE_HEGEMONY_ROOM_REQ = 7,//请求场景服务器创建霸业实例房间
    SCENE_CREATE_ROOM_RSP = 8,//回应房间创建

    SCENE_ADD_PVP_ROOMS = 9,//增加PVP实例房间状态（主动推送）
    SCENE_ADD_ACTIVITY_ROOMS = 10,//增加Activity实例房间
    SCENE_ADD_HEGEMONY_ROOMS = 11,//增加霸业实例房间

    SCENE_ADD_ROOMS = 12,//仅供线下匹配（试炼、活动），通知特定玩家实例房间的添加
    SCENE_REMOVE_ROOMS = 13,//移出房间（主动推送）                                        //包括roomstate更新
    SCENE_UPDATE_ROOMS = 14,//更新房间状态信息（主动推送）

    SCENE_PLAYER_ENTER_ROOM_REQ = 15,//Client->Scene：Client请求进入实例场景
    SCENE_PLAYER_ENTER_ROOM_RSP = 16,//Scene->Client：Scene发送Client房间进入的回应信息

    SCENE_SYNC_PLAYER_ENTER_ROOM = 17,//额外消息：同步更新实例房间上线人数，便于场景服务器管理
    SCENE_SYNC_PLAYER_LEAVE_ROOM = 18,

    SCENE_PLAYER_LEAVE_ROOM_REQ = 19,//Client->Scene：通知退出房间（回主界面/超时）
    SCENE_PLAYER_LEAVE_ROOM_RSP = 20,//Scene->Client：客户端主动退出，回应包身份验证

    SCENE_PLAYER_LEAVE_ROOM_SCENE = 21,//Scene->Robot：服务器发现机器人应该被销毁

    SCENE_PLAYER_CLOSE_ROOM_REQ = 22,//Client->Scene：客户端关闭房间请求（仅战斗结束后关闭）

    SCENE_NOTIFY_ENTER_ROOM_SCENE = 23,//场景服务器->客户端：房间可以进入
    SCENE_NOTIFY_LEAVE_ROOM_SCENE = 24,//场景服务器->客户端：实例战斗中被传唤到外界

    SCENE_REMOVE_PLAYER_OFFLINE_INFO = 25,//场景服务器->场景服务器：玩家下线，移除其离线在房间里保留的相关信息

    SCENE_PLAYER_MATCH_INSTANCE_REQ = 26,//Client->Scene：客户端请求匹配
    SCENE_PLAYER_MATCH_INSTANCE_RSP = 27,//Scene->Client：匹配返回包

    /// <summary>
    /// Codes 28 to 30 have no REQ or RSP suffix and no paired reply code.
    /// </summary>
    SCENE_PLAYER_MATCH_INSTANCE_SUCCESS = 28,//Scene-Scene：匹配监视线程发现匹配成功
    SCENE_PLAYER_MATCH_INSTANCE_CANCEL = 29,//Scene-Scene：匹配监视线程发现取消匹配
    SCENE_PLAYER_MATCH_INSTANCE_CONFIRM = 30,//Scene-Scene：匹配监视线程发现玩家匹配成功之后已经确认

    SCENE_CREATE_INSTANCE_REQ = 31,//Scene-Scene：创建战斗实例请求
    SCENE_CREATE_INSTANCE_RSP = 32,//Scene-Scene：创建战斗实例回应
    SCENE_CREATE_INSTANCE_SCENE_REQ = 33,//Scene-Scene：创建战斗实例场景请求
     
    SCENE_ADD_INSTANCE_ENTRY_REQ = 34,//Scene-Scene：通知账号服务器放置Entry

    SCENE_REMOVE_INSTANCE_REQ = 35,//消息类型31/32/33/交互完成后的房间销毁清理
    SCENE_REMOVE_INSTANCE_ENTRY_REQ = 36,

    SCENE_PLAYER_BACK_TO_ROLE_SELECT_REQ = 37,//客户端-场景：玩家返回角色选择
    SCENE_PLAYER_BACK_TO_ROLE_SELECT_RSP = 38,//场景-客户端：回应

    SCENE_PLAYER_ENTER_SCENE_REQ = 39,
    SCENE_PLAYER_ENTER_SCENE_RSP = 40,

    SCENE_PLAYER_CHANGE_SCENE_REQ = 41,//切换场景请求
    SCENE_PLAYER_CHANGE_SCENE_RSP = 42,//切换场景回应
    SCENE_PLAYER_CHANGE_SCENE_REQ_COMPLETE = 43,//场景切换成功，告诉场景服务器

	SCENE_PLAYER_SCENE_INIT_COMPLETE = 44,//玩家客户端场景初始化成功，告诉场景服务器（玩家进入新手剧情阶段不会发送）

    SCENE_EXIT_INSTANCE_REQ = 45,//玩家A-场景服务器A-场景服务器B：三方通知特殊实例场景退出

    /// <summary>
    /// Both personal instance flows use a three-step BEGIN, RSP, END sequence at consecutive codes,
    /// 46 to 48 and 49 to 51.
    /// </summary>
    SCENE_CREATE_PERSONAL_INSTANCE_OP_BEGIN = 46,//创建场景实例，操作开始
    SCENE_CREATE_PERSONAL_INSTANCE_OP_RSP = 47,//创建场景实例，操作过程回应
    SCENE_CREATE_PERSONAL_INSTANCE_OP_END = 48,//创建场景实例，操作结束

    SCENE_ENTER_PERSONAL_INSTANCE_OP_BEGIN = 49,//进入场景实例，操作开始
    SCENE_ENTER_PERSONAL_INSTANCE_OP_RSP = 50,//进入场景实例，操作过程回应
    SCENE_ENTER_PERSONAL_INSTANCE_OP_END = 51,//进入场景实例，操作结束

    SCENE_ADD_INSTANCE_SCENE = 52,//创建个人实例场景
    
    SCENE_OPERATION = 53,//场景内操作同步（玩家发送）
    SCENE_PLAYER_RPC_CALL = 54,//RPC玩家（ClientB -> ClientA）
    SCENE_BROADCAST_RPC_CALL = 55,//RPC广播（除玩家所在细胞外）

    SCENE_PVP_OVER = 56,//Client->Game.Scene：玩家完成PVP战斗操作（通知AccountServer记录操作结果）

    SCENE_BROADCAST_PVP_OVER = 57,//Game.Scene->Client：PVP战斗结果广播（主动推送）

    SCENE_MISSION_REWARD = 58,//Client->Game.Scene：玩家完成MISSION战斗操作（通知AccountServer记录操作结果）

    SCENE_MISSION_SCORES_REQ = 59,//Client->Game.Scene:取得当前任务五排行
    SCENE_MISSION_SCORES_RSP = 60,//Game.Scene->Client:任务五排行回应

    /// <summary>
    /// The last code is 62; a new member needs 63 because every value here is written out
    /// explicitly.
    /// </summary>
    SCENE_MISSION_RENEW_SCORE = 61,//Game.Scene->Client:
    SCENE_SCENESERVER_ON_ENTER_SCENE = 62,
};
