/*
 * Numbers the nine kinds of talk element; the extra names are aliases that share those values, so
 * a switch cannot list two aliases of one value.
 */
namespace Data {
	//对话组件类型
	public enum TalkElementTypes {
		Context=0, //上下文
		Btn=1, //按钮
		Task=2, //任务
		TaskItem=3, //任务道具
		Text=4, //普通文字
		Lnk=5, //超连接
		Item=6, //物品
		Npc=7, //NPC对话
		Model=8, //模型对话
		TET_CONTEXT = Context,
		TET_BTN = Btn,
		TET_MARK_TASK = Task,
		TET_TASK_ITEM = TaskItem,
		TET_TEXT = Text,
		TET_ITEM = Item,
		TET_NPC = Npc,
		TET_MODEL = Model,
		TALK_ELEMENT_CONTEXT = Context,
		TALK_ELEMENT_BUTTON = Btn,
		TALK_ELEMENT_TASK = Task,
		TALK_ELEMENT_TASK_ITEM = TaskItem,
		BUTTON = Btn,
		/// <summary>
		/// TASK is TaskItem (3), while TASK_STRING is Task (2).
		/// </summary>
		TASK = TaskItem,
		TASK_STRING = Task,
	}
}
