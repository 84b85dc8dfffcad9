/*
 * Enumerations for AI behaviour: facing modes for nothing, an object, a position or a direction;
 * rules for choosing a target; and BatiLevel values rising from NONE, with MAX as three after the
 * last real level.
 */
namespace GameObj.Components
{
    /// <summary>
    /// Ai朝向类型
    /// </summary>
    public enum AiFaceTypes
    {
        NONE = 0,
        OBJ = 1,
        POS = 2,
        DIR = 3,
    }

    /// <summary>
    /// 选择目标类型
    /// </summary>
    public enum SelectTargetTypes
    {
        MOST_NEAR = 0,
        MOST_RECENT_ATTACKER = 1,
        MOST_DAMAGE = 2,
    }

    /// <summary>
    /// 霸体等级
    /// </summary>
    public enum BatiLevel
    {
        NONE = 0,
        HURT_FASTMOVE = 1,
        HURT_FASTMOVE_FUKONG_DAODI = 2,
        MAX = 3,
    }
}
