namespace Data {
	//武器绑定在模型的位置
	public enum WeaponBindTypes {
		/// <summary>
		/// NOBIND is -1, outside the 0-based hand positions.
		/// </summary>
		NOBIND=-1,
		DOUBLE_HANDS=0, //双手
		RIGHT_HAND=1, //右手
		LEFT_HAND=2, //左手
		BOTH = DOUBLE_HANDS,
		RIGHT = RIGHT_HAND,
		LEFT = LEFT_HAND,
	}
}
