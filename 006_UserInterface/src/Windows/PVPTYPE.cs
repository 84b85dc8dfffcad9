namespace UserInterface.Windows
{
    /// <summary>
    /// 天下第一界面状态
    /// </summary>
    public enum PVPTYPE
    {
        IDLE,
        GOLD1,      //匹配按钮
        GOLD2,      //开始战斗按钮
        SLIDER1,    //武艺消耗滑动条
        SLIDER2,    //玩家经验消耗滑动条
    }
}
