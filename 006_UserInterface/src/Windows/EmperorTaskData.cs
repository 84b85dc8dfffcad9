namespace UserInterface.Windows
{
    /// <summary>
    /// One row of the emperor task board: the task, its target text, the battle its target
    /// mission is in, and its state on the board.
    /// </summary>
    public class EmperorTaskData
    {
        public TaskListData task_data;
        public short emperor_task_no;
        public string emperor_task_targetdesc;
        public int emperor_task_battle_index;
        public int emperor_task_battle_type;
        public EmperorTaskType emperor_task_type;
        public ItemCfgData reward_data;
    }
}
