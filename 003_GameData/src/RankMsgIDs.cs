/// <summary>
/// Codes two rank data sync messages, fixed explicitly at 0 and 1.
/// </summary>
public enum RankMsgIDs
{
    RANK_SYNC_REG_PERSONAL_LEVEL_RANK_DATAS = 0,    //更新等级排行榜情况
    RANK_SYNC_REG_PERSONAL_WEALTH_RANK_DATAS = 1,    //更新资金排行榜情况
}
