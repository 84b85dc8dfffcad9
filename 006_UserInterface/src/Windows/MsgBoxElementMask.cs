using System;

namespace UserInterface.Windows {
	/// <summary>
	/// Type mask of message.
	/// 可以用来控制按钮的显示状态
	/// </summary>
	public enum MsgBoxElementMask {
		Ok = 1,	//确认
		Cancel = 2, //取消
		Retry = 4, //重试
	}
}
