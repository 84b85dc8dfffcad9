namespace Data {
	//回收类型
	public enum TranspowerReturnType {
		EXP=0, //经验值
		GOLD=1, //元宝
		TRAINITEM=2, //武器道具
		SKILLITEM=3, //技能道具
		/// <summary>
		/// MAX equals the count of kinds before it (4), not a return kind itself.
		/// </summary>
		MAX=4,
	}
}
