/// <summary>
/// Codes skill operation kinds and next-step kinds, SkillOpTypes with many aliases.
/// </summary>
public enum SkillOpTypes
{
    DEFAULT = 0,
    CLICK = 1,
    DBL_CLICK = 2,
    TRAIL = 3,
    STATIONARY = 4,
    ULT_SKILL = 5,
    TWO_FINGER_TRAIL = 6,//双指划屏
    ASSIST_SKILL = 7,
    SWITCH_SKILL = 8,
    PASSIVE_SKILL = 9,

    MAX = 10,
    /// <summary>
    /// GREEN counts on from MAX as 11, rising to CreatureProps_Juqin at 17.
    /// </summary>
    GREEN,
    BLUE,
    ORANGE,
    GOLD,
    HERO,
    PURPLE,
    CreatureProps_Juqin,
    SKILL_OP_TYPE_HIT = CLICK,
    DOUBLE_CLICk = DBL_CLICK,
    RIGHT_SLIDER = TRAIL,
    LEFT_HOLD = STATIONARY,
    Attack = CLICK,
    Release = DEFAULT,
    /// <summary>
    /// Trail is 2, the DBL_CLICK value, while the all-caps TRAIL is 3.
    /// </summary>
    Trail = DBL_CLICK,
    Held = STATIONARY,
    CircleMove = TRAIL,
    TwoFinger = TWO_FINGER_TRAIL,
    SUMMON_MANUAL = ASSIST_SKILL,
    SOT_MoveSkill = TRAIL,
    SOT_PassiveSkill1 = PASSIVE_SKILL,
    SOT_Number = MAX,
    /// <summary>
    /// MpRestore follows SOT_Number (10), so it takes 11, the same value as GREEN.
    /// </summary>
    MpRestore,
    NONE = DEFAULT,
    SPACE = DEFAULT,
    ASSIST = ASSIST_SKILL,
    SWITCH = SWITCH_SKILL,
    GetAngerSkill = ULT_SKILL,
};

public enum SkillNextTypes
{
    NEXT_DEFAULT = 0,
    NEXT_CLICK = 1,
    NEXT_DBL_CLICK = 2,

    NEXT_MAX = 3
}
