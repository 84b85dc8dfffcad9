/*
 * Two task states; every later name aliases 0 or 1.
 */
namespace Data {
	//任务状态
	public enum TaskStates {
		TS_NORMAL=0, //未完成
		TS_COMPLETED=1, //已经完成(可以提交)
		TST_INCOMPLETE = TS_NORMAL,
		TST_COMPLETE = TS_COMPLETED,
		COMPLETED = TS_COMPLETED,
		Complete = TS_COMPLETED,
	}
}
