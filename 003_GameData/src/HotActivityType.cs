public enum HotActivityType
{
    /// <summary>
    /// This is currently the only activity type, so every value other than 0 is unassigned.
    /// </summary>
    CumulativeRecharge = 0, //累积充值 拆分，获取新的奖励索引
}
