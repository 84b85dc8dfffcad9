public enum InstanceMatchTypes
{
    MATCH_ONLINE = 0,		//线上匹配
    MATCH_OFFLINE = 1,		//线下创建(线下邀请匹配也由此创建)
};

public enum InstanceMatchStatuses
{
    /// <summary>
    /// Only the first two values are explicit. The rest count on as MATCH_WAITING 2, MATCH_SUCCESS
    /// 3 and MATCH_CONFIRM 4.
    /// </summary>
    MATCH_PREPARE = 0,		//匹配准备
    MATCH_CANCEL = 1,		//取消匹配
    MATCH_WAITING,			//正在匹配
    MATCH_SUCCESS,			//匹配成功
    MATCH_CONFIRM,			//玩家匹配确认
};
