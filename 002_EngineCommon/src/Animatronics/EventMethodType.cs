namespace EngineCommon.Animatronics 
{
    /// <summary>
    /// 事件方法类型.
    /// </summary>
    public enum EventMethodType
    {
        /// <summary>
        /// 淡入开始事件.
        /// </summary>
        FadeinBegin,

        /// <summary>
        /// 淡入结束事件.
        /// </summary>
        FadeinEnd,

        /// <summary>
        /// 淡出开始事件.
        /// </summary>
        FadeoutBegin,

        /// <summary>
        /// 淡出结束事件.
        /// </summary>
        FadeoutEnd,

        /// <summary>
        /// 秒循环开始事件.
        /// </summary>
        Loop,

        /// <summary>
        /// 状态转换事件.
        /// </summary>
        Stage,
    }
}
