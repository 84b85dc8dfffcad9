namespace EngineCommon.Animatronics 
{
    /// <summary>
    /// Bit flags: All equals Basis | Custom.
    /// </summary>
    public enum EventFilterMask
    {
        /// <summary>
        /// 空.
        /// </summary>
        None                   = 0,

        /// <summary>
        /// 动画基础事件.
        /// 最好在功能层使用一切可以控制动画数据的接口.
        /// </summary>
        Basis                  = 1,

        /// <summary>
        /// 用户自定义事件.
        /// 常规功能的使用用户积累而成.
        /// </summary>
        Custom                 = 2,

        /// <summary>
        /// 所有事件.
        /// </summary>
        All                    = 3,
    }

    /// <summary>
    /// No explicit values are given, so members are numbered by their order; inserting one shifts
    /// the rest.
    /// </summary>
    public enum EventFilterMode
    {
        /// <summary>
        /// None.
        /// 不接收任何方法.
        /// </summary>
        None,

        /// <summary>
        /// Simple.
        /// 仅需要接收AnimatorController主接口的方法.
        /// </summary>
        Simple,

        /// <summary>
        /// Nromal.
        /// 需要接收AnimatorController主接口的方法.
        /// 尽需要附加接受State方法.
        /// </summary>
        Normal,

        /// <summary>
        /// Full . 
        /// 需要接收AnimatorController主接口和State方法.
        /// </summary>
        Full,
    }
}
