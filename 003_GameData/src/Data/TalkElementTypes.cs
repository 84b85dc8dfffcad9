namespace Data {
	//对话组件类型
	public enum TalkElementTypes {
		/// <summary>
		/// Each kind has an explicit number, so reordering members keeps the values, but
		/// renumbering one changes what stored values mean.
		/// </summary>
		Context=0, //上下文
		Btn=1, //按钮
		Task=2, //任务
		TaskItem=3, //任务道具
		Text=4, //普通文字
		Lnk=5, //超连接
		Item=6, //物品
		Npc=7, //NPC对话
		Model=8, //模型对话
	}
}
