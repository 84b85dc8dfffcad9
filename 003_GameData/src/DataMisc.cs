public enum ShelfID
{
    /// <summary>
    /// Shelves are numbered 0 to 5.
    /// </summary>
    GIFT_SHELF = 0,        //大礼包
    SHOP_SHELF = 1,            //商城
    PVP_SHELF = 2,             //pvp限购
    HERO_ITEM = 3,             //三界英雄令区域
    HERO_COVENANT = 4,         //三界英雄纹章区域
    SHOP_HIDE_SHELF = 5,         //秘密商店
}

public enum SaleStatus
{
    /// <summary>
    /// 0 is a normal sale.
    /// </summary>
    NORMAL = 0,
    HOTSALE = 1,
    NEWSALE = 2,
}
