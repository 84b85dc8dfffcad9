namespace UserInterface.Windows.Common
{
    /// <summary>
    /// The three stages follow the match flow in increasing order: before, during, after.
    /// </summary>
    public enum DEPART_STATUS
    {
        MATCH_BEFORE = 0,   //准备阶段
        MATCH_PROCESS = 1,   //匹配中
        MATCH_AFTER = 2     //匹配结束
    }

    public enum FinshType
    {
        NORMAL = 0,  //正常
        IMMI = 1,   //立即
        CUR = 2   //完成
    }

    /// <summary>
    /// Starts at 1, so a zero value of this type matches no building.
    /// </summary>
    public enum HegemonyBuildingType
    {
        SHUAIYIN=1,   //帅营
        XIAOCHANG=2,  // 校场
        JUNJIYIN=3,   // 军机营
        SHUYUAN=4,    //署院
    }  
}
