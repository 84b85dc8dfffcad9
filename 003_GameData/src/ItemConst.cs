/// <summary>
/// Codes item kinds, order states, item operations and stuff classes; ItemTypes adds alias names
/// over its three values.
/// </summary>
public enum ItemTypes
{
    ITEM_STUFF = 0,         //消耗类
    ITEM_EQUIP = 1,         //装备
    ITEM_TALENT = 2,        //纹章
    DRUG = ITEM_STUFF,
    EQUIP = ITEM_EQUIP,
    TALENT = ITEM_TALENT,
    ITEM = ITEM_STUFF,
    EQUIPMENT = ITEM_EQUIP,
};

public enum OrderStatus
{
    UNCORRECT = -1,     //返回状态
    OPEN = 0,       //订单提交
    BACK = 1,       //订单回调
    DONE = 2,       //订单完成
};

/// <summary>
/// Only UNKNOWN is explicit and the rest count up, e.g. DESTORY_BY_SHOP is 6 and EQUIP_MIX 14, so
/// inserting a member shifts every later value.
/// </summary>
public enum ItemOpTypes
{
    UNKNOWN = 0,
    GENERATE_BY_ACTIVITY_REWARD,
    GENERATE_BY_MISSION_REWARD,
    GENERATE_BY_SHOP_BUY,
    GENERATE_BY_USE_GIFT,
    GENERATE_BY_USE_ITEM,

    DESTORY_BY_SHOP,
    DESTORY_BY_USE,
    DESTORY_BY_MIX,
    DESTORY_BY_SPLIT,
    DESTORY_BY_ABANDON,

    EQUIP_STRENGTHEN,
    EQUIP_UPSTAR,
    EQUIP_UPGRADE,
    EQUIP_MIX,
};

//装备道具分类
public enum StuffClass
{
    PROPERTY = 0,   //道具奖励
    MATERIAL = 1,   //材料类
    GIFT = 2,   //礼包类
};
