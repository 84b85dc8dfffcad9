/*
 * Action identifiers for animations, numbered in order from 0 for Idle to 7 for JiFei.
 */
namespace GameObj.AniDefs
{
    /// <summary>
    /// 动作编号
    /// </summary>
    public enum AniIDs
    {
        Idle = 0,
        FightIdl = 1,
        Walk = 2,
        Run = 3,
        Fly = 4,
        Hurt = 5,
        DaoDi = 6,
        JiFei = 7,
    }
}
