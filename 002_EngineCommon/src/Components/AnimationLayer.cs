namespace EngineCommon.Components
{
    /// <summary>
    /// 动画层.
    /// </summary>
    public enum AnimationLayer
    {
        /// <summary>
        /// 核心层.
        /// </summary>
        Base = 0,

        /// <summary>
        /// 技能层.
        /// </summary>
        Skill = 1,

        /// <summary>
        /// 混合层.
        /// </summary>
        Blend = 2,
        SKILL = Skill,
        PR_SKILL = Skill,
    }
}
