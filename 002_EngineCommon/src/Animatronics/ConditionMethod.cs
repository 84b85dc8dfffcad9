namespace EngineCommon.Animatronics 
{
    /// <summary>
    /// Values start at 1 and are matched by number, so members must not be renumbered.
    /// </summary>
    public enum ConditionMethod
    {
        /// <summary>
        /// If.
        /// </summary>
        If = 1,

        /// <summary>
        /// If Not.
        /// </summary>
        IfNot = 2,

        /// <summary>
        /// &gt;=.
        /// </summary>
        Greater = 3,

        /// <summary>
        /// &lt;=.
        /// </summary>
        Less = 4,

        /// <summary>
        /// StateExitTime.
        /// </summary>
        ExitTime = 5,

        /// <summary>
        /// =.
        /// </summary>
        Equals = 6,

        /// <summary>
        /// !=.
        /// </summary>
        NotEqual = 7,
    }
}
