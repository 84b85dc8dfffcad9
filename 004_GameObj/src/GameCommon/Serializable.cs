namespace GameCommon
{
    /// <summary>
    /// Base of the config helpers whose data is kept with the table (TalkElemList,
    /// EffectSubGroupHelper); it adds no members of its own.
    /// </summary>
    public class Serializable
    {
    }
}
