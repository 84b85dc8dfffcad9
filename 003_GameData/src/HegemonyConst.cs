//匹配状态枚举
public enum HegemonyMatchStatus
{
    /// <summary>
    /// Matching moves NONE -&gt; APPLYFORMATCH -&gt; MATCHED -&gt; CONFIRMED. The numbers rise with
    /// progress.
    /// </summary>
    NONE = 0,
    APPLYFORMATCH = 1,
    MATCHED = 2,
    CONFIRMED = 3,
};

//玩家霸业对战场地建设类型
public enum HegemonyBuildType
{
    /// <summary>
    /// BuildStart shares 1 with BaseCamp, and BuildEnd = 5 is one past Academy. Loops run from
    /// BuildStart while below BuildEnd and cover four building types.
    /// </summary>
    BuildStart = 1,
    BaseCamp = 1,
    SchoolField = 2,
    Guard = 3,
    Academy = 4,
    /// <summary>
    /// 建筑结束
    /// </summary>
    BuildEnd = 5,
};

//玩家霸业状态
public enum HegemonyStatus
{
    INIT = 0,
    DONE = 1,
}

//霸业生产枚举
public enum HegemonyProduceType
{
    /// <summary>
    /// The order here differs from HegemonyLevelExpendType. SILVER is 0 here but 1 there, so never
    /// cast between the two enums.
    /// </summary>
    SILVER = 0,//铜钱
    WOOD = 1,//木材
    TRAINITEM = 2,//历练凭证
    EMPLOYITEM = 3,//雇佣凭证
    SKILLITEM = 4//战法心得
};

//霸业消耗类型枚举
public enum HegemonyLevelExpendType
{
    /// <summary>
    /// WOOD comes first here, unlike HegemonyProduceType, so the two numberings must be kept apart.
    /// </summary>
    WOOD = 0,//木材
    SILVER = 1,//铜钱
    GOLD = 2,//元宝
}

//霸业场景退出状态
public enum HegemonySceneOverStatus
{
    /// <summary>
    /// Zero is the normal exit, so an unset status reads as OVER, not GIVEUP.
    /// </summary>
    OVER = 0,       //正常退出
    GIVEUP = 1,     //玩家放弃
}

/// <summary>
/// Requests and responses come in consecutive pairs, with the response one above the request. For
/// example, MATCH_REQ = 6 pairs with MATCH_RSP = 7.
/// </summary>
public enum HegemonyMsgIDs
{
    MISC_HEGEMONY_INIT_MATCH = 0,       //生成随机对手
    MISC_HEGEMONY_INIT_MATCH_REQ = 1,   //生成随机对手_请求
    MISC_HEGEMONY_INIT_MATCH_RSP = 2,   //生成随机对手_回应
    MISC_HEGEMONY_ENABLE_MATCH = 3,     //关闭或者开启匹配
    MISC_HEGEMONY_SAVE_DATA = 4,        //玩家个人数据
    MISC_HEGEMONY_LOCK_CHANGE = 5,      //水晶查探变化

    MISC_HEGEMONY_MATCH_REQ = 6,        //匹配对手_请求
    MISC_HEGEMONY_MATCH_RSP = 7,        //匹配对手_回应

    MISC_HEGEMONY_GET_MATCH_DATA_REQ = 8,   //获取匹配者的数据_请求
    MISC_HEGEMONY_GET_MATCH_DATA_RSP = 9,   //获取匹配者的数据_回应

    MISC_HEGEMONY_GET_DATA_REQ = 10,        //玩家霸业基本数据_请求
    MISC_HEGEMONY_GET_DATA_RSP = 11,        //玩家霸业基本数据_回应

    /// <summary>
    /// The prepare-lock exchange is 12/13. The response carries the _RES suffix, not _RSP.
    /// </summary>
    MISC_HEGEMONY_MATCH_MATCH_PREPARE_LOCK = 12,    //匹配成功准备锁定亲友（求连接数量）
    MISC_HEGEMONY_MATCH_MATCH_PREPARE_LOCK_RES = 13,//匹配成功准备锁定亲友（求连接数量，回应）

    MISC_HEGEMONY_CANCEL_MATCH = 14,    //玩家取消匹配
    MISC_HEGEMONY_COMFIRM_MATCH = 15,    //玩家确认匹配

    /// <summary>
    /// This code is pushed by the server without a request. MISC_HEGEMONY_DATA_SYNC = 20 is a
    /// separate code.
    /// </summary>
    MISC_HEGEMONY_DATA_UPDATE = 16,     //霸业数据变更更新（主动推送）

    MISC_HEGEMONY_ENTER_SCENE = 17,     //请求进入霸业场景
    MISC_HEGEMONY_SCENE_OVER = 18,      //退出霸业场景（结算）

    MISC_HEGEMONY_RET_CODE = 19,        //霸业返回码

    MISC_HEGEMONY_DATA_SYNC = 20,       //霸业数据同步
    MISC_HEGEMONY_CHANGE_POINT = 21,    //修改护法安全

    MISC_HEGEMONY_CHANGE_PROTECT_TIME = 22,//修改玩家保护时间      

    MISC_HEGEMONY_GET_RANK_LIST_REQ = 23,  //获取排行榜信息_请求
    MISC_HEGEMONY_GET_RANK_LIST_RSP = 24,  //获取排行榜信息_回应

    MISC_HEGEMONY_GET_RANKING_REQ = 25,    //获取霸业排名_请求
    MISC_HEGEMONY_GET_RANKING_RSP = 26,    //获取霸业排名_回应
};
