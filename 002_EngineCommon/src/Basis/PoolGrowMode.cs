namespace EngineCommon.Basis
{
    /// <summary>
    /// 缓冲池继续增长的模式.
    /// </summary>
    public enum PoolGrowMode
    {
        /// <summary>
        /// 游戏报错，停止运行
        /// </summary>
        Stop = -2,

        /// <summary>
        /// 增加指定数量
        /// </summary>
        Add = -1,

        /// <summary>
        /// 翻倍增加
        /// </summary>
        Multiple = 0,
    }
}
