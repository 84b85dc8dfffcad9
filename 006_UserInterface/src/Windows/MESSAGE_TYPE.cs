using System;

namespace UserInterface.Windows
{
    #region Message Type

    /// <summary>
    /// 消息类型 未完全
    /// </summary>
    public enum MESSAGE_TYPE
    {
        /// <summary>
        /// Zero stands for no window kind, which is also the default value of an unset field of
        /// this type.
        /// </summary>
        NONE = 0, // 空对象
        FIGHT_CONFIG_WINDOW = 1, // 挑战窗口
        HEGEMONEY_DEFEND_WINDOW = 2, // 霸业防守相关窗口
        HEGEMONEY_SHUAIYING_WINDOW = 3, // 霸业帅营相关窗口
        HEGEMONEY_XIAOCHANG_WINDOW = 4,// 霸业校场相关窗口
        RECRUIT_SOUL_WINDOW = 5, // 探魂
        SERVANT_SHOW = NONE,
        ForOther = FIGHT_CONFIG_WINDOW,
    }


    /// <summary>
    /// The two values decide what happens when a panel closes: return to the previous panel or
    /// reopen the menu.
    /// </summary>
    public enum PANELTYPE
    {
        NORMAL = 0, //退栈功能
        BATTLE = 1, //关闭后自动开启菜单功能
    }

	public enum TransError
	{
		Null = 0,
		TransItemNotEnough = 1,
		DontTrans = 2,
		NotSelectTrans = 3,
	}
    #endregion

    /// <summary>
    /// 精力转换类型
    /// </summary>
    public enum TransType
    {
        OrdinaryTrans = 0, // 普通转换
        SpecialTrans = 1,  // 特殊转换
        PerfectTrans = 2, // 完全转换
    }

    /// <summary>
    /// 新手指引按钮触发类型
    /// </summary>
    public enum GuideMonitorType : int
    {
        MT_NONE,			// 无监视器
        MT_DEFAULT,			// 默认类型，立即执行
        MT_ELEMENT_ENABLE,	// 检测某个控件变为可点击
        MT_ELEMENT_DISABLE,	// 某个控件非点击状态
        MT_WINDOW_SHOW,		// 显示窗口
        MT_WINDOW_HIDE,		// 隐藏窗口
        MT_TASKSTATE_CHANGE,// 级别指引任务状态改变
		MT_EQUIPMENT_CHANGE,//装备改变
		MT_MISSIONTALK_END, //任务对话结束
		MT_TOOLBAR_UNFOLD, //工具栏展开
		MT_LEVLEUP_EQUIPMENT,//给侍从穿装备
		MT_RECRUIT_COMPLETE, // 武将探访完成

		MT_EQUIP_FIGHT_SERVANT,
		MT_EQUIP_ASSIST_SERVANT,
		MT_SERVANT_BREACH_COMPLETE,
		MT_EQUIP_BREACH_COMPLETE,
        MT_SERVANT_SKILL_LEVEL_UP_COMPLETE,
        MT_HEGEMONY_BUILDING_LEVEL_UP_COMPLETE,
        MT_HEGEMONY_MATCHING_COMPLETE,
    }
}
