/*
 * Turns the loaded task configuration into ready-to-use helpers and judges task progress. For each
 * task, TaskDataHelper decodes the condition blob into typed condition objects. It also parses the
 * event strings of the rewards and of the three FindWay entries. TaskCfgHelper then files the task
 * by its type into daily, achievement and emperor maps. Conditions register counters through
 * Prepare(TaskStateInfo), all keyed by TaskCountKey.Gen, and TaskStateInfoHelper compares each
 * counter with its target. PrepareWrite reverses the decoding by re-encoding every condition list
 * into its task's blob. Load must be followed by Prepare before Get or the lookup maps return
 * anything.
 */
using System;
using System.Collections.Generic;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using Data;
using TaskStateTypes = Data.TaskStates;

namespace GameObj.Configs
{
/// <summary>
/// Base of every task condition. type reads and writes type_ on the base data, which subclasses
/// pass in as their own data object, so the type sits in the object they serialize. The default
/// GetTrackKey and Prepare return key 0 and register no counter.
/// </summary>
public class TCBase
{
    public TCBaseData baseData;
    public TCBase(TCBaseData data)
    {
        baseData = data;
    }
    public SByte type
    {
        get
        {
            return baseData.type_;
        }
        set
        {
            baseData.type_ = value;
        }
    }

    public virtual Int64 GetTrackKey()
    {
        return 0;
    }
    public virtual Int64 Prepare(TaskStateInfo stateInfo)
    {
        return 0;
    }


    public virtual void WriteBytes(TProtocol protocol)
    {
        baseData.Write(protocol);
    }
    public virtual void ReadBytes(TProtocol protocol)
    {
        baseData.Read(protocol);
    }

}


/// <summary>
/// Shared by the focus condition types. The type is passed in because several type values map to
/// this one class. The key pairs that type with mark_, and the target is count_.
/// </summary>
public class TCMarkCount : TCBase
{
    public TCMarkCountData data;
    public TCMarkCount(TCMarkCountData data, SByte type) : base(data)
    {
        this.data = data;
        this.type = type;
    }

    public override Int64 GetTrackKey()
    {
        return TaskCountKey.Gen(type, data.mark_);
    }

    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = data.count_;
        stateInfo.count_infos_[key] = cinfo;

        return key;
    }

    public override void WriteBytes(TProtocol protocol)
    {
        data.Write(protocol);
    }

    public override void ReadBytes(TProtocol protocol)
    {
        data.Read(protocol);
    }
}
/// <summary>
/// Shared by many plain counting types, with one counter per type (id 0) and count_ as the target.
/// Two conditions of the same type in one task therefore share a key, and the later Prepare
/// replaces the earlier counter.
/// </summary>
public class TCCountCommon : TCBase
{
    public TCCountCommonData data;
    public TCCountCommon(TCCountCommonData data, SByte type) : base(data)
    {
        this.data = data;
        this.type = type;
    }

    public override Int64 GetTrackKey()
    {
        return TaskCountKey.Gen(type, 0);
    }

    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = data.count_;
        stateInfo.count_infos_[key] = cinfo;

        return key;
    }


    public override void WriteBytes(TProtocol protocol)
    {
        data.Write(protocol);
    }

    public override void ReadBytes(TProtocol protocol)
    {
        data.Read(protocol);
    }
}


public class TaskCountKey
{
   /// <summary>
   /// Packs the type into the upper 32 bits and the id into the lower 32. Casting the id to UInt32
   /// keeps a negative id from sign-extending over the type: id -1 becomes 0xFFFFFFFF, so type 2
   /// with id -1 gives 0x00000002FFFFFFFF. Distinct (type, id) pairs therefore never collide.
   /// </summary>
   public static Int64 Gen(SByte count_type, Int32 count_id)
    {
        Int64 type = count_type;
        return (type << 32 | (UInt32)count_id);
    }
}


/// <summary>
/// Reads and judges one task's progress. The constructor is private, so callers use a default
/// instance and set stateInfo directly. Copies of this struct still point at the same
/// TaskStateInfo.
/// </summary>
public struct TaskStateInfoHelper
{
    public TaskStateInfo stateInfo;
    TaskStateInfoHelper(TaskStateInfo stateInfo)
    {
        this.stateInfo = stateInfo;
    }

    /// <summary>
    /// Returns null when no condition registered a counter under key.
    /// </summary>
    public TaskCountInfo GetCount(Int64 key)
    {
        TaskCountInfo info = null;
        stateInfo.count_infos_.TryGetValue(key, out info);
        return info;
    }

    /// <summary>
    /// Stops at the first counter below its target and marks the task incomplete; curr_ 7 against
    /// dest_ 10 fails, for example. Only when every counter has reached its target, including when
    /// there are none, is the state set to complete. The state is rewritten on each call, so it can
    /// go back from complete to incomplete.
    /// </summary>
    public bool CheckComplete()
    {
        var itor_cinfo = stateInfo.count_infos_.GetEnumerator();
        while (itor_cinfo.MoveNext())
        {
            TaskCountInfo info = itor_cinfo.Current.Value;
            if (info.curr_ < info.dest_)
            {
                stateInfo.state_ = (SByte)TaskStateTypes.TST_INCOMPLETE;
                return false;
            }
        }

        stateInfo.state_ = (SByte)TaskStateTypes.TST_COMPLETE;
        return true;
    }
}

public class TaskInfoHelper
{
    public TaskInfo data;

    public TaskInfoHelper(TaskInfo taskInfo)
    {
        data = taskInfo;
    }

    /// <summary>
    /// Linear search of the delivered list, so the cost grows with the number of delivered tasks.
    /// </summary>
    public bool HasDeliveredTask(Int16 task_id)
    {
        for(int i = 0; i < data.delivered_.Count; ++i)
        {
            if(data.delivered_[i] == task_id)
            {
                return true;
            }
        }

        return false;
    }
    

    /// <summary>
    /// Returns null for a task with no state entry.
    /// </summary>
    public TaskStateInfo GetStateInfo(Int16 task_id)
    {
        TaskStateInfo stateInfo = null;
        data.task_states_.TryGetValue(task_id, out stateInfo);
        return stateInfo;
    }
}

/// <summary>
/// Parses the item's condition string once, at construction.
/// </summary>
public struct TaskRewardItemHelper
{
    public ExprBase condition;
    public TaskRewardItem rewardItem;

    public TaskRewardItemHelper(TaskRewardItem cfg)
    {
        rewardItem = cfg;
        condition = ConditionParser.Instance.Parse(cfg.condition_str_);
    }
}

public struct TaskRewardHelper
{
    public List<TaskRewardItemHelper> items_;
    public List<TaskRewardItemHelper> servants_;
    public List<TaskRewardItemHelper> covenants_;

    public TaskReward data;

    public EventCall events;

    /// <summary>
    /// Wraps each of the three reward lists element by element in their original order, so index i
    /// of items_ matches data.items_[i].
    /// </summary>
    public TaskRewardHelper(TaskReward cfg)
    {
        data = cfg;
        events = EventParser.Instance.Parse(data.events_str_);

        items_ = new List<TaskRewardItemHelper>();
        servants_ = new List<TaskRewardItemHelper>();
        covenants_ = new List<TaskRewardItemHelper>();

        for(int i = 0; i < data.items_.Count; ++i)
        {
            items_.Add(new TaskRewardItemHelper(data.items_[i]));
        }
        for (int i = 0; i < data.servants_.Count; ++i)
        {
            servants_.Add(new TaskRewardItemHelper(data.servants_[i]));
        }
        for (int i = 0; i < data.covenants_.Count; ++i)
        {
            covenants_.Add(new TaskRewardItemHelper(data.covenants_[i]));
        }
    }
}

/// <summary>
/// Parses event_str_ at construction, which throws NullReferenceException if cfg is null. A
/// FindWayHelper left at its struct default has data null, which GetTaskOperateNpcID checks.
/// </summary>
public struct FindWayHelper
{
    public FindWay data;

    public EventCall events;
    public FindWayHelper(FindWay cfg)
    {
        data = cfg;
        events = EventParser.Instance.Parse(data.event_str_);
    }
}

public class TaskDataHelper
{
    public TaskData data;
    public List<TCBase> conditions = new List<TCBase>();
    public TaskRewardHelper rewards;
    public FindWayHelper canObtion;
    public FindWayHelper obtioned;
    public FindWayHelper canDeliver;


    /// <summary>
    /// Static buffer and protocol shared by every task helper. Only one condition list is read or
    /// written at a time, and WriteConditions clones the result out before returning.
    /// </summary>
    static TMemoryBufferEx buffer = new TMemoryBufferEx();
    static TBinaryProtocol protocol = null;

    static TaskDataHelper()
    {
        protocol = new TBinaryProtocol(buffer);
    }

    public TaskDataHelper(TaskData cfg)
    {
        data = cfg;

    }

    /// <summary>
    /// Conditions are read first. If an unknown type throws, rewards and the three FindWay helpers
    /// stay at their struct defaults.
    /// </summary>
    public void Prepare()
    {
        ReadConditions();
        rewards = new TaskRewardHelper(data.rewards_);
        canObtion = new FindWayHelper(data.can_obtain_);
        obtioned = new FindWayHelper(data.obtained_);
        canDeliver = new FindWayHelper(data.canDeliver_);
    }

    /// <summary>
    /// conditions are separate objects decoded from conditions_list_, so edits to them reach the
    /// blob only through this call, and it must run before the config is written.
    /// </summary>
    public void PrepareWrite()
    {
        WriteConditions();
    }


    /// <summary>
    /// Uses the layout ReadConditions expects: an Int16 count, then for each condition a type byte
    /// and its data. More than 32767 conditions wrap the Int16 cast to a negative count, which
    /// reads back as none.
    /// </summary>
    void WriteConditions()
    {
        buffer.Reset();

        protocol.WriteI16((Int16)conditions.Count);
        for (int i = 0; i < conditions.Count; ++i)
        {
            TCBase condition = conditions[i];
            protocol.WriteByte(condition.type);
            condition.WriteBytes(protocol);
        }

        ((TMemoryBufferEx)data.conditions_list_).Clone(buffer);
    }


    /// <summary>
    /// Appends to conditions rather than replacing them. Seven types get dedicated classes. The
    /// plain counting types become TCCountCommon and the focus types become TCMarkCount, both
    /// keeping the exact type byte. Any other byte throws and leaves the earlier conditions in the
    /// list.
    /// </summary>
    void ReadConditions()
    {
        buffer.Reset((TMemoryBufferEx)data.conditions_list_);

        Int16 conditionCount = protocol.ReadI16();
        TCBase condition = null;
        for (Int16 i = 0; i < conditionCount; ++i)
        {
            TaskConditionTypes type = (TaskConditionTypes)protocol.ReadByte();
            switch (type)
            {
            case TaskConditionTypes.TCT_KILL_MONSTER:
                condition = new TCKillMonster(new TCKillMonsterData());
                break;
            case TaskConditionTypes.TCT_LEVEL_UP:
                condition = new TCLevelUp(new TCLevelUpData());
                break;
            case TaskConditionTypes.TCT_PASS_MISSION:
                condition = new TCPassMission(new TCPassMissionData());
                break;
            case TaskConditionTypes.TCT_USE_ITEM:
                condition = new TCUseItem(new TCUseItemData());
                break;
            case TaskConditionTypes.TCT_USE_SKILL:
                condition = new TCUseSkill(new TCUseSkillData());
                break;
            case TaskConditionTypes.TCT_MOVE_TO_POS:
                condition = new TCMoveToPos(new TCMoveToPosData());
                break;
            case TaskConditionTypes.TCT_GET_DESTINY:
                // TCGetDestiny is built on TCCountCommonData, matching its own constructor.
                condition = new TCGetDestiny(new TCCountCommonData());
                break;
            case TaskConditionTypes.TCT_GET_CAMP:
            case TaskConditionTypes.TCT_FINISH_TASK:
            case TaskConditionTypes.TCT_RECRUIT:
            case TaskConditionTypes.TCT_UPGRADE_EX_MAP:
            case TaskConditionTypes.TCT_KILL_BOSS:
            case TaskConditionTypes.TCT_LOGIN:
            case TaskConditionTypes.TCT_UPGRADE_EX_MAP_FAIL:
            case TaskConditionTypes.TCT_FINISH_TASK_CIRCLE:
            case TaskConditionTypes.TCT_LEVEL_UP_TO:
            case TaskConditionTypes.TCT_LEVEL_EQUIP:
            case TaskConditionTypes.TCT_TRAIN_MILITARY:
            case TaskConditionTypes.TCT_TACTICS:
            case TaskConditionTypes.TCT_POWER_RANK_COUNT:
            case TaskConditionTypes.TCT_SERVANT_USE_SKILL:
            case TaskConditionTypes.TCT_USE_SYNTHESIS:
            case TaskConditionTypes.TCT_ARENA_RANK:
            case TaskConditionTypes.TCT_FINISH_STAT_TASK:
                condition = new TCCountCommon(new TCCountCommonData(), (SByte)type);
                break;

            case TaskConditionTypes.TCT_FOCUS_GET_ITEM:
            case TaskConditionTypes.TCT_FOCUS_KILL_MONSTER:
            case TaskConditionTypes.TCT_FOCUS_ITEM_COUNT:
            case TaskConditionTypes.TCT_FOCUS_COMPOSE_COUNT:
            case TaskConditionTypes.TCT_FOCUS_ARM_UPGRADE:
            case TaskConditionTypes.TCT_FOCUS_SUPER_EQUIP:
                condition = new TCMarkCount(new TCMarkCountData(), (SByte)type);
                break;

            default:
                throw new Exception("错误的条件类型");
            }

            condition.ReadBytes(protocol);
            conditions.Add(condition);
        }
    }
}

/// <summary>
/// tasks holds every task. daily_tasks, achievement and emperor_task share the same helper objects
/// for tasks whose type_ is 1, 2 or 3.
/// </summary>
public class TaskCfgHelper : TaskCfg, IBinCfgLoader
{
    private static TaskCfgHelper instance = null;
    public Dictionary<Int16, TaskDataHelper> tasks = new Dictionary<Int16, TaskDataHelper>();
    public Dictionary<Int16, TaskDataHelper> daily_tasks = new Dictionary<Int16, TaskDataHelper>();
    public Dictionary<Int16, TaskDataHelper> achievement = new Dictionary<Int16, TaskDataHelper>();
    public Dictionary<Int16, TaskDataHelper> emperor_task = new Dictionary<Int16, TaskDataHelper>();

    public TaskCfgHelper()
    {
    }

    public static TaskCfgHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TaskCfgHelper();
            }

            return instance;
        }
    }

    /// <summary>
    /// Returns null for an unknown ID or before Prepare, and logs nothing.
    /// </summary>
    public TaskDataHelper Get(Int16 taskID)
    {
        TaskDataHelper res = null;
        tasks.TryGetValue(taskID, out res);

        return res;
    }

    /// <summary>
    /// Returns 0 for an unknown task, for a type outside 0 to 2, or for a FindWay entry whose data
    /// is null. Otherwise it returns the chosen entry's NPC ID; type 2, for example, reads
    /// canDeliver.data.npc_id_.
    /// </summary>
    public Int16 GetTaskOperateNpcID(Int16 taskID, Int16 type)
    {
        TaskDataHelper taskCfg = Get(taskID);
        if (taskCfg == null)
        {
            return 0;
        }

        switch(type)
        {
        // 可接任务
        case 0:
            if(taskCfg.canObtion.data == null)
            {
                return 0;
            }

            return taskCfg.canObtion.data.npc_id_;
        // 已获得任务
        case 1:
            if (taskCfg.obtioned.data == null)
            {
                return 0;
            }
            return taskCfg.obtioned.data.npc_id_;
        // 可交任务
        case 2:
            if (taskCfg.canDeliver.data == null)
            {
                return 0;
            }
            return taskCfg.canDeliver.data.npc_id_;
        }
        
        return 0;
    }

    public void Load()
    {
        BinCfgManager.Load("DataConfig/TaskCfg.bytes", this);
    }
    /// <summary>
    /// Read fills only the inherited tasks_; the lookup maps stay empty until Prepare.
    /// </summary>
    public void OnDataLoaded(byte[] bytes)
    {
        Read(BinCfgManager.GetProtocol(bytes));
    }

    /// <summary>
    /// Run PrepareWrite first so condition edits are back in the conditions_list_ blobs inside the
    /// inherited task data that Write serializes.
    /// </summary>
    public byte[] ToBytes()
    {
        TMemoryBuffer buf = new TMemoryBuffer();
        TBinaryProtocol protocol = new TBinaryProtocol(buf);
        Write(protocol);
        return buf.GetBuffer();
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so a second Prepare on one instance fails at the
    /// first task. A task whose type_ is anything but 1 to 3 appears only in tasks.
    /// </summary>
    public void Prepare()
    {
        var _itor = tasks_.GetEnumerator();
        while(_itor.MoveNext())
        {
            TaskDataHelper cfg = new TaskDataHelper(_itor.Current.Value);
            cfg.Prepare();

            tasks.Add(_itor.Current.Key, cfg);
            switch (cfg.data.type_)
            {
                case 1:
                    daily_tasks.Add(_itor.Current.Key, cfg);
                    break;
                case 2:
                    achievement.Add(_itor.Current.Key, cfg);
                    break;
                case 3:
                    emperor_task.Add(_itor.Current.Key, cfg);
                    break;
                default:
                    break;
            }
        }

    }

    public void PrepareWrite()
    {
        var _itor = tasks.GetEnumerator();
        while(_itor.MoveNext())
        {
            _itor.Current.Value.PrepareWrite();
        }
    }
}

}
