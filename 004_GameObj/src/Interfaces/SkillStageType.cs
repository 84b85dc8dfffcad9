namespace GameObj.Interfaces
{
    /// <summary>
    /// 技能阶段
    /// </summary>
    public class SkillStageType
    {
        /// <summary>
        /// 技能执行完毕
        /// </summary>
        public const sbyte END_STAGE = -1;
        /// <summary>
        /// 无效
        /// </summary>
        public const sbyte INVALID = 0;
        /// <summary>
        /// 最大值
        /// </summary>
        public const sbyte MAX = 1;
    }
}
