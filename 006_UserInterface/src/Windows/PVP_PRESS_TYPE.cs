namespace UserInterface.Windows
{
    /// <summary>
    /// 演武首界面按钮与滑动条的按压状态，状态机能捕获更多参数
    /// </summary>
    public enum PVP_PRESS_TYPE
    {
        NONE,        //空
        PRESS_GOLD1,     //按下匹配按钮
        PRESS_GOLD2,     //按下开始战斗按钮
        PRESS_SILDER1,   //按下武艺消耗滑动条
        PRESS_SILDER2    //按下玩家经验消耗滑动条
    }
}
