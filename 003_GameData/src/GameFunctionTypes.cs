/// <summary>
/// Numbers game functions with one primary name per value and many alias names that reuse those
/// values, so several names compare equal.
/// </summary>
public enum GameFunctionTypes
{
    ANCHOR = 0,             //锚点，空白序号
    ENHANCE = 1,             //锻造
    TRAIN = 2,             //历练
    SKILL_UPGRADE = 3,      //战法精研
    RECRUIT = 4,            //招募
    CORNUCOPIA = 5,         //聚宝盆
    DEFEND = 6,             //雇佣城防
    DAILY = 7,             //每日活动
    SERVANT_UPGRADE = 8,        //武将进阶
    BATTLE_FIELD = 9,        //战场
    CONSIGNATION = 10,  //走镖
    ROB = 11,  //怂恿走镖
    /// <summary>
    /// Members from here on are implicit: EQUIP_INTEGRATION is 12, rising by one to
    /// SECRET_COMMODITY at 18.
    /// </summary>
    EQUIP_INTEGRATION,  //装备整合
    EQUIP_STARUPGRADE,  //装备升星
    SERVANT_STARUPGRADE,    //武将升星
    SERVANT_TRANSMISSION,   //武将传承
    DRAGON_TOWER,
    HEGEMONY,   //霸业
    SECRET_COMMODITY,   //秘密商店
    /// <summary>
    /// MAX is 19, one past the last primary value; the aliases below are explicit, so they leave
    /// MAX unchanged.
    /// </summary>
    MAX,
    EQUIP_USE = EQUIP_INTEGRATION,
    EQUIP_STRENGTEN = ENHANCE,
    EQUIP_STAR = EQUIP_STARUPGRADE,
    GameFunctionType_Promote = SERVANT_UPGRADE,
    RECRUIT_OPEN = RECRUIT,
    RECRUIT_FUNC = RECRUIT,
    SERVANT_RECRUIT = RECRUIT,
    GFT_MysteryShop = SECRET_COMMODITY,
    GFT_SECRET_SHOP = SECRET_COMMODITY,
    ARCANA_SHOP = SECRET_COMMODITY,
    GREEN_DRAGON = DRAGON_TOWER,
    GFT_KING_TASK_NEWBEE = DRAGON_TOWER,
    GFT_SPOILS = HEGEMONY,
    GFT_DRINKING = RECRUIT,
    GFT_BUTIKE_SYS = SECRET_COMMODITY,
    GFT_RECRUIT_SYS = RECRUIT,
    GFT_DISPUTE_SYS = HEGEMONY,
};
