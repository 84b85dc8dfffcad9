/// <summary>
/// 公告类型枚举值
/// </summary>
public enum NoticeTypes
{
    NoticeTypes_Active = 0,                     //活动
    NoticeTypes_System = 1,                     //通知用户
};

/// <summary>
/// 公告持续时长类型
/// </summary>
public enum NoticeShowTypes
{
    /// <summary>
    /// 0 shows the notice at login, so an unset value displays it.
    /// </summary>
    NoticeShow_Enter = 0,                       //登录时刷新显示临时广播
    NoticeShow_None = 1,                        //隐藏临时广播
};
