namespace UserInterface.Events
{
	/// <summary>
	/// Values are set by hand and are not in source order, so a new member must take an unused
	/// number; the highest in use is 104 and no two members may share a value, but for the last
	/// two, which are other names of earlier members.
	/// </summary>
	public enum UiEventTypes
	{
		LOGIN = 0,

		SKILL_LEVELUP = 1,
		TRAIN = 2,
		TRAIN_RESET = 3,
		TRANSENERGY = 4, // 精力转换

		#region 城内事件
		BUY_LIFE = 5,			// 购买体力
		CHANGSERVANT = 6,		// 切换出战侍从
		ABANDOM_TREATMENT = 7,	// 放弃治疗
		CHECK_MISSION_COMPLETE = 8,
		EXITACTIVIYSCENE = 9,
		/// <summary>
		/// Numbering jumps from 9 to 30 here; 10 through 29 are used further down, so this gap is
		/// not free space.
		/// </summary>
		GUIDE_END =30,	// step16新手任务选择完毕
        GETREWARD_ACTIVITY = 31,// 领取活动奖励
        GETREWARD_MAIN_ACTIVITY = 32, // 领取首页活动奖励

		UI_SHOW_LEVEL_UP_PANEL = 33,	// show the level-up panel
		ENTER_ACTIVITY = 34,			// enter a daily activity scene

		/// <summary>
		/// Sits in this region but takes 10, filling the gap left before GUIDE_END.
		/// </summary>
		CAST_SERVANT_SPELL = 10,
		FLUSH_RECRUIT = 35, // 刷新探访中的侍从列表
		LEVEL_UP_TALENT = 36,
		REPLACE_TALENT = 37,
		SIGNUP = 38,
		#endregion

		#region 战斗事件
		/// <summary>
		/// Takes 11 although it is listed after 38; region order says nothing about value.
		/// </summary>
		LEAVE_ROOM = 11,
		#endregion

		SERVANT_INHENIT = 12,//侍从替换装备

		CONVANT_INHENIT = 13,//侍从继承

		SERVANT_INHENIT_DOWNEQUIP =14,//被继承侍从脱掉装备

		SERVANT_PROMOTE = 15,//侍从晋升

		RETURN_SELECT = 16,//返回关卡选择界面

		EQUIP_STRENGTHEN = 17,//装备强化

		EQUIP_STARUP = 18,

		EQUIP_FUSION = 19,//装备合成成功

		RECRUIT_TEST = 20,//招募侍从成功

		CHANGE_EQUIP = 21,//装备过滤器改变

		SELECT_MISSION_REWARD = 22, // 选择绫罗绸缎奖励

		SELECT_MISSION_REWARD_GOLD = 23, // 选择金币奖励

		AUTO_MISSION = 24, // 自动战斗
		USE_ITEM = 25,   //使用道具
		USE_GILF = 26,	 //繁体中文合并之后需要msg，并使用列表存储消息，所以需要使用消息处理机制
		HANDSEL_REQUESTSERVANT = 27,//派发收复侍从请求

		UI_EQUIPGROWUP = 28,    //装备探访
		COVENANT_RECRUIT = 29,//武将契约探访请求

        /// <summary>
        /// 39 follows SIGNUP at 38, continuing the sequence that was broken off above.
        /// </summary>
        UI_OPEN_SHOP_WINDOW = 39,//点击shoptopbar中的钻石图标打开商城

        #region Battle Prepare
        
        UI_OPEN_BB_WINDOW = 40,
        BUY_COMMODITY = 41,// 掠夺：花费货币
        BUY_COMMODITY_BYITEM = 42,// 掠夺：消耗道具

		#endregion

		OPEN_REMARK = 43, // 天下第一：打开说明window
		MATCH_BEGIN = 44, // 天下第一：开始匹配
		MATCH_CANCEL = 45, // 天下第一：取消匹配
		MATCH_CONFIRM = 46, // 天下第一：接受匹配的时候，没出来对战房间
		ENTER_ROOM = 47,	// 天下第一：匹配完毕确定进入房间
		GETBATTLEREWARD = 48, // 领取战报奖励

		EatMeatActivity = 49,
		BUG_VIP_BOX = 50, 

		UI_PLAY_TWO_FINGER_SKILL = 51,

		DELIVER_DAILY_TASK = 52,
		DELIVER_ACHIEVEMENT_TASK = 53, // 成就任务提交

		/* 设置VIP测试等级 */
		VIP_TEST_LEVEL = 54,

		DF_RECOVER = 55, // 补充英雄会生命值
		DF_BUG_ATTR = 56, // 购买临时英雄会增幅
		GM_ORDER = 57, // 发送指令
		DF_GIVEUP = 58, // 放弃比赛
		QUERY_SHOP_ITEM_PRICE = 59, // 查询商店道具的价格，来自QuickBuy组件

        BUY_MISSION_INFO_ITEM = 60,//掠夺购买item，来自QuickBuy组件
        RESET_MISSION_LIMIT=61,

		CHAT_MESSAGE = 62,
		SUBIMIT_EMPEROR_TASK = 63,

		TEST_RECHARGE = 64,

		HEGEMONY_DEFEND_HERO_ADD = 65, 
		HEGEMONY_SHUAIYING_HERO_ADD = 66, 
		HEGEMONY_SHUAIYING_FINISH = 67, 
		HEGEMONY_SHUAIYING_FINISH_IMMEDIATE = 68, 
        UPDATE_RANK_LIST = 69, 
		HEGEMONY_SERVANT_RES = 70,
		HEGEMONY_DEPART_MATCH = 71,
		HEGEMONY_DEPART_MATCH_CONFIRM = 72,
		HEGEMONY_CANCEL_DEFEND = 73,
		HEGEMONY_CANCEL_RES = 74,
		HEGEMONY_BUILD_LEVEL_UP = 75,
		HEGEMONY_GAIN_RES = 76,
        HEGEMONY_DEPART_CANCEL = 77, 
		HEGEMONY_SWICH_SERVANT = 78,
		HEGEMONY_SWITCH_RES_SERVANT = 79, 

        COMMIT_PVP_DETAIL_DATA = 80,
        COMMIT_DF_DETAIL_DATA = 81,
		COMMIT_HEGEMONY_DETAIL_DATA = 82,

		MYSTERY_FLUSH_SHOP = 83, // Flush items
		MYSTERY_BUY_ITEM = 84, // Buy item
		MYSTERY_ENTER_SHOP = 85, // Enter mystery activity
		MYSTERY_EAT_EQUIP = 86, // Eat equip
		MYSTERY_EAT_SERVANT = 87, // Eat servant
		HEGEMONY_UPDATE_DATA = 88, // Update data

		GET_EMAILBODY = 89,		// 获取邮件内容
		CLEAR_READEMAIL = 90,	// 清除已读邮件
		GET_EMAILATTACHMENT = 91,// 获取邮件附件

		COST_SIGN_UP = 92,
		RECRUIT_SOUL_ONE = 93,
		RECRUIT_SOUL_TEN = 94,
		RECRUIT_SOUL_SET_POS = 95,
		DF_ACTIVITY_MATCH = 96,
		SEND_CDKEY_EXCHANGE = 97,
		
		/// <summary>
		/// Added after 97 with no gap; 99 to 104 follow it.
		/// </summary>
		MYSTERY_EAT_SOUL = 98,
		ET_HEGEMONY_PRE = 99,
		ET_OPEN_WINDOW_ACTIVE = 100,
		ET_RECRUIT_PRE = 101,
		FlushUnreadTag = 102,
		InvokeGMCMD = 103,
		UI_CLOSE_AUTO_SEARCH_VIEW = 104,
		ET_GUIDE_COMPLETE = GUIDE_END,
		ET_OPEN_MYSTERY_SHOP_WINDOW = MYSTERY_ENTER_SHOP,

	}
}
