namespace Data {
	//任务类型
	public enum TaskTypes {
		/// <summary>
		/// Numbers are explicit; renumbering changes what stored type values mean.
		/// </summary>
		Main=0, //主线任务
		Daily=1, //日常任务
		Achievement=2, //成就任务
		Emperor=3, //命主任务
		HuangBang = Emperor,
		TASK_TYPE_MAIN = Main,
		TASK_STORYMODE = Main,
}
}
