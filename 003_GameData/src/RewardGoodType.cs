public enum RewardGoodType
{
    /// <summary>
    /// Reward kinds 0 to 2 share numbers with ItemTypes: stuff, equip, talent.
    /// </summary>
    ITEM	= 0,			    //物品
	EQUIP	= 1,			    //装备
    TALENT  = 2,                //纹章
    SERVANT = 3,                //武将
    GIFTBAG = 4,                //礼包
};
