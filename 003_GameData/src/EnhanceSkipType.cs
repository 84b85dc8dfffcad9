/// <summary>
/// Members take implicit values from 0 by position; insert new targets only at the end or every
/// later value shifts.
/// </summary>
public enum EnhanceSkipType
{
    ServantBag,
    TatlentBag, // 天赋书背包
    EquipBag,   // 装备背包
    ServantAtlas, //英雄图鉴  
    EquipAtlas, //装备图鉴
    TalentAtlas, //天赋书图鉴
    Recharge, //充值
    JubaopenActivity,  //聚宝盆
    EverydayTask, //日常任务
    AchievementTask,//成就任务
    ServantFight,   // 出战阵容系统
    DragonTowerActivity, // 屠龙战活动
    ServantFight_Fighting, // 战斗界面阵容系统
    ServantFight_Academy,  // 小怪掉落的界面
    ServantFight_Venue,    // 小怪掉落的界面
    ServantFight_Defend,   // 小怪掉落的界面
    SecretShop_Dismantling, //秘密商店(求购物品)
    SecretShop_SecretShop,  //秘密商店 (商店)
    Recruit, 
    HeroLevel_FirstPage,    //英雄关卡 推荐关卡
    HeroLevel_SecretShop,   //英雄关卡 秘密商店
    OrdinaryLevel,          //普通关卡界面

}
