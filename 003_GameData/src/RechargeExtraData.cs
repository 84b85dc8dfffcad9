public enum RechargeExtraData// 用于获取数值位置
{
	/// <summary>
	/// Each value is an index into the recharge extra-data values. For example, the receive count
	/// is read from slot 1.
	/// </summary>
	ADDDAY = 0,// 增加的天数
	RECEIVECOUNT = 1,// 领取次数，月卡、年卡
	LIMITTIME = 2,// 限时礼包时间
	LIMITREWARD = 3,// 限时礼包领取记录
	FIXEDREWARD = 4,// 固定给几天的奖励
};
