public enum SecretCommodityType
{
    /// <summary>
    /// The three commodity types are numbered 0 to 2.
    /// </summary>
    CommodityTypeCovenant = 0,      //纹章类型
    CommodityTypeServant = 1,       //武将类型
    CommodityTypeEquip = 2,         //装备类
};
