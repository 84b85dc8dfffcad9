//战斗隐身状态级别
public enum HideLevels
{
    /// <summary>
    /// The levels rise with strength: NO_HIDE 0, LO_HIDE 1, HI_HIDE 2. They line up one for one
    /// with HideDefenseLevels.
    /// </summary>
    NO_HIDE = 0,                //无隐身
    LO_HIDE,                    //低级隐身
    HI_HIDE,                    //高级隐身
};

//战斗隐身侦测状态级别
public enum HideDefenseLevels
{
    /// <summary>
    /// Each detection level has the same number as the HideLevels entry it matches. For example,
    /// DEF_HIHIDE = 2 pairs with HI_HIDE = 2.
    /// </summary>
    DEF_NONE = 0,                //无隐身侦测
    DEF_LOHIDE,                  //低级隐身侦测
    DEF_HIHIDE,                  //高级隐身侦测
};

//战斗隐身可见性级别
public enum HideVisiableLevels
{
    /// <summary>
    /// Visibility widens as the number grows: self 0, team 1, same country 2.
    /// </summary>
    SELF_ONLY = 0,                //仅自己可见
    TEAM_ONLY,                    //仅队友可见
    FRIEND_ONLY,                    //同国可见
};
