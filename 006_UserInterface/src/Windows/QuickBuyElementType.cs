using System;
using GameData;

namespace UserInterface.Windows {

	/// <summary>
	/// 快速购买跟随物品
	/// </summary>
	[Serializable]
	public enum QuickBuyElementType {
		BuyMissionInfoElement //掠夺购买元素
	}

}
