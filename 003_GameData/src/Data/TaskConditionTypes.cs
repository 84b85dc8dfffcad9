namespace Data {
	//任务达成条件类型
	public enum TaskConditionTypes {
		//玩家自身主动触发
		TC_KILL_MONSTER=0, //杀怪任务
		/// <summary>
		/// Values 7 to 9 are unused, and this first group ends at 31.
		/// </summary>
		TC_LEVEL_UP=1, //玩家等级任务
		TC_PASS_MISSION=2, //通关副本
		TC_USE_ITEM=3, //使用道具任务
		TC_USE_SKILL=4, //使用技能任务
		TC_MOVETO_POS=5, //走到某个位置
		TC_HAVE_GETDESTINY=6, //是否当了命主 
		TC_PASS_NORMAL_MISSION=10, //通关伐天副本任务
		TC_PASS_ELITE_MISSION=11, //通关噬魂副本任务
		TC_PASS_HERO_MISSION=12, //通关英雄副本任务
		TC_PASS_ANY_MISSION=13, //通关任意副本任务
		TC_HAS_GOLD=14, //当前拥有元宝数任务
		TC_HAS_SILVER=15, //当前拥有铜钱数任务
		TC_USE_GOLD=16, //使用元宝数任务
		TC_USE_SILVER=17, //使用铜钱数任务
		TC_ENHANCE_EQUIP=18, //强化装备数任务
		TC_MERGE_EQUIP=19, //合并装备数任务
		TC_STAR_UPGRADE_EQUIP=20, //升阶装备数任务
		TC_TRAIN_SERVANT=21, //训练侍武数任务
		TC_RANK_UPGRADE_SERVANT=22, //侍武升段数任务
		TC_STAR_UPGRADE_SERVANT=23, //侍武升阶数任务
		TC_SIGNED_UP=24, //签到数任务
		TC_HAVE_DINNER=25, //吃饭任务
		TC_TOWER_RUSH=26, //擂台数任务
		TC_PK = 27, //PK任务
		TC_PLUNDER = 28, //强夺任务
		TC_RECRUIT = 29, //招募任务
		TC_DAILYTASK = 30,  //进行日常任务
		TC_COLLECT = 31,  //采集任务
		//其他触发
		TC_RECRUIT_SERVANT=100, //招募侍武数任务
		TC_CHECK_EQUIPMENT=101, //检查装备任务
		TC_HAVE_EQUIPMENT_STAR=102, //检查装备阶
		TC_HAVE_SERVANT_STAR=103, //检查侍武阶
		TC_HAVE_SERVANT_RANK=104, //检查侍武品
		TC_HAVE_TALENT=105, //检测天赋数
		
	}
}
