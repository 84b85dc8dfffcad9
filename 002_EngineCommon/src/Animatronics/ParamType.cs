namespace EngineCommon.Animatronics 
{
    /// <summary>
    /// The numbers skip 2, so do not assume the values are consecutive.
    /// </summary>
    public enum ParamType
    {
        /// <summary>
        /// 单精度浮点.
        /// </summary>
        Float = 1,

        /// <summary>
        /// 32位整数.
        /// </summary>
        Int = 3,

        /// <summary>
        /// 布尔.
        /// </summary>
        Bool = 4,

        /// <summary>
        /// 字符串.
        /// </summary>
        String = 5,

        /// <summary>
        /// 游戏对象.
        /// </summary>
        ObjectRef = 6,
    }
}
