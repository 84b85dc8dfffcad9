/// <summary>
/// Assigns explicit, contiguous codes 0 to 66 to miscellaneous messages, grouped by blank lines
/// into creature and player info, data change pushes, ranking, shop and recharge, chat, notices,
/// email and key exchange. Because every value is written out, members can be moved without
/// renumbering, but a new member needs the next free code, 67. Many groups pair a _REQ with a _RSP
/// at consecutive values, while pushes such as the data change codes have no partner.
/// </summary>
public enum MiscMsgIDs
{
    MISC_GET_CREATURE_BASE_INFO_REQ = 0,
    MISC_GET_CREATURE_BASE_INFO_RSP = 1,
    MISC_GET_CREATURE_INFO_REQ = 2,
    MISC_GET_CREATURE_INFO_RSP = 3,
    MISC_GET_PLAYER_INFO_REQ = 4,
    MISC_GET_PLAYER_INFO_RSP = 5,
    MISC_UPDATE_CREATURE_BASE_INFO = 6,
    MISC_UPDATE_PLAYER_INFO = 7,
    MISC_SAVE_INTRO_DATA = 8,
    MISC_UPDATE_CREATURE_LOOKING_DATA = 9,
    MISC_UPDATE_PLAYER_LOOKING_DATA = 10,
    MISC_UPDATE_PLAYER_SELF_LOOKING_DATA = 11,
    MISC_UPDATE_PLAYER_SELF_LOOKING_ALL_DATA = 12,
    MISC_UPDATE_PLAYER_DAMAGE_DATA = 13,
    MISC_UPDATE_SCENE_DYN_BLOCK_STATE = 14,
    MISC_BAG_DATA_CHANGE = 15,
    MISC_EQUIP_DATA_CHANGE = 16,
    MISC_SERVANT_DATA_CHANGE = 17,
    MISC_LEARNED_SKILL_CHANGE = 18,
    MISC_ACTIVITY_DATA_CHANGE = 19,
    MISC_AUTO_MISSIOM_UPDATE = 20,
    MISC_CREATURE_ADH_CHANGE = 21,
    MISC_SERVANT_MAP_UPDATES = 22,
    /// <summary>
    /// The servant codes here are responses only; no matching request codes appear in this enum.
    /// </summary>
    MISC_SERVANT_EMPLOY_RSP = 23,
    MISC_SERVANT_SEEK_HERO_RSP = 24,

    MISC_TALENT_UPDATES = 25,
    MISC_BROADCAST_DIRTY_UPDATES = 26,
    MISC_BROADCAST_MESSAGE = 27,

    MISC_RANK_RANKLIST_REQ = 28,
    MISC_RANK_PLAYER_DETAIL_REQ = 29,
    MISC_RANK_PLAYER_DETAIL_DATA = 30,

    /// <summary>
    /// These four rank codes carry no REQ or RSP suffix, unlike the two above them.
    /// </summary>
    MISC_RANK_UPDATE_LOWEST = 31,
    MISC_RANK_COME_IN_RANK = 32,
    MISC_RANK_GET_RANK_DATA = 33,
    MISC_RANK_STORE_DB = 34,

    MISC_TALENT_LEVEL_UP = 35,

    MISC_SEND_SHOP_INFO = 36,
    MISC_PURCHASE_TRACK_CHANGE = 37,
    MISC_SEND_COMMODITY_INFO = 38,
    MISC_SEND_DOUBLE_SPLIT_INFO = 39,
    MISC_RECHARGE_DATA_UPDATE = 40,

    MISC_CHAT_WORLDMSG_REQ = 41,
    MISC_CHAT_WORLDMSG_RES = 42,
    MISC_CHAT_BCWORLDMSG = 43,
    MISC_BROADCAST_CHATMESSAGE = 44,

    MISC_NOTICE_REQUEST = 45,//请求全服广播历史记录
    MISC_NOTICE_GET_DATA = 46,//人物登陆时返回未读广播列表数据
    MISC_BROADCAST_CONST_SYSTEM_TIPS = 47,//系统字典广播

    MISC_NOTICE_ADD_REQ = 48,
    MISC_NOTICE_ADD_RSP = 49,
    MISC_NOTICE_DEL_REQ = 50,

    MISC_SEND_NOTICE_LIST = 51,
    MISC_NOTICE_LIST_REQ = 52,//获取广播列表

    MISC_GET_PLAYER_FIGHT_SERVANT_INFO_REQ = 53,//list中的角色点击后，请求角色的详细信息，包括名字  等级  战斗上阵 武将
    MISC_GET_PLAYER_FIGHT_SERVANT_INFO_RSP = 54,//list中的角色点击后，请求角色的详细信息，包括名字  等级  战斗上阵 武将

    MISC_INFORM_RECEIVE_EMAIL = 55,
    MISC_SEND_EMAIL_RESULT = 56,
    MISC_RECEIVE_EMAIL_LIST = 57,
    MISC_ADD_OR_UPDATE_EMAIL_INFO = 58,
    MISC_GET_EMAIL_BODY_INFO = 59,
    MISC_GET_EMAIL_ATTACHMENT_RESULT = 60,
    MISC_DELETE_READED_EMAIL_RESULT = 61,

    /// <summary>
    /// The key exchange group has three codes: a request, a response and a separate result.
    /// </summary>
    MISC_CDKEY_GIFT_EXCHANGE = 62,
    MISC_CDKEY_GIFT_EXCHANGE_RSP = 63,
    MISC_CDKEY_GIFT_EXCHANGE_RESULT = 64,

    MISC_CDKEY_GENERATE = 65,
    MISC_CDKEY_GENERATE_RSP = 66,
};
