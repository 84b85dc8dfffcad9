/*
 * Task conditions that each wrap one Thrift data object and turn it into a progress counter. Each
 * constructor stamps its condition type into the base data. GetTrackKey builds a 64-bit key from
 * that type plus one identifying field through TaskCountKey.Gen. Prepare then registers a
 * TaskCountInfo under that key in the task's state info, holding the amount the player must reach.
 * WriteBytes and ReadBytes hand the protocol straight to the wrapped data. TaskDataHelper writes
 * and reads the type byte in front of each condition.
 */
using System;
using System.Runtime.CompilerServices;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Data;
namespace GameObj.Configs
{
/// <summary>
/// Counts kills of one monster class: the key is per class_id and the target is count.
/// </summary>
public class TCKillMonster : TCBase
{
    public TCKillMonsterData data;
    /// <summary>
    /// The same data object goes to the base, so baseData and data are one object, and setting type
    /// below writes into it.
    /// </summary>
    public TCKillMonster(TCKillMonsterData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_KILL_MONSTER;
    }


    // class_id  
    public Int16 classID
    {
        get{ return data.class_id_;}
        set{ data.class_id_ = value; }
    }

    // count  
    public Int32 count
    {
        get{ return data.count_;}
        set{ data.count_ = value; }
    }

    public override Int64 GetTrackKey()
    {
        // If type were 3 and classID 12, the key would be (3 << 32) | 12 = 12884901900.
        return TaskCountKey.Gen(type, classID);
    }

    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = count;
        // The indexer replaces any entry already under this key. Two kill conditions on the same
        // class therefore share one counter, the later target wins, and any progress held by the
        // old entry is dropped.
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
/// Reuses the common count data but treats count_ as an identifier: it becomes the low half of the
/// key. The target is fixed at 1, so the condition is met once that counter reaches 1.
/// </summary>
public class TCGetDestiny : TCBase
{
    public TCCountCommonData data;
    public TCGetDestiny(TCCountCommonData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_GET_DESTINY;
    }


    public override Int64 GetTrackKey()
    {
        return TaskCountKey.Gen(type, data.count_);
    }


    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = 1;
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
/// Keeps one level counter per task, because the key id is always 0. The target is the configured
/// level, so level 30 gives dest_ 30.
/// </summary>
public class TCLevelUp : TCBase
{
    public TCLevelUpData data;
    public TCLevelUp(TCLevelUpData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_LEVEL_UP;
    }


    // level  
    public Int16 level
    {
        get{ return data.level_;}
        set{ data.level_ = value; }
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
        cinfo.dest_ = level;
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
/// Passing a mission counts once per scene: the condition is keyed by scene_no and its target is 1.
/// </summary>
public class TCPassMission : TCBase
{
    public TCPassMissionData data;
    public TCPassMission(TCPassMissionData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_PASS_MISSION;
    }


    // scene_no  
    public Int16 sceneNo
    {
        get{ return data.scene_no_;}
        set{ data.scene_no_ = value; }
    }


    public override Int64 GetTrackKey()
    {
        return TaskCountKey.Gen(type, sceneNo);
    }


    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = 1;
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
/// Works like the kill condition but for items: keyed by class_id, with count as the target.
/// </summary>
public class TCUseItem : TCBase
{
    public TCUseItemData data;
    public TCUseItem(TCUseItemData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_USE_ITEM;
    }


    // class_id  
    public Int16 classID
    {
        get{ return data.class_id_;}
        set{ data.class_id_ = value; }
    }

    // count  
    public Int32 count
    {
        get{ return data.count_;}
        set{ data.count_ = value; }
    }

    public override Int64 GetTrackKey()
    {
        return TaskCountKey.Gen(type, classID);
    }

    
    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = count;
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
/// Keyed by skill_id, whose full 32 bits fit the low half of the key; the target is count.
/// </summary>
public class TCUseSkill : TCBase
{
    public TCUseSkillData data;
    public TCUseSkill(TCUseSkillData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_USE_SKILL;
    }


    // skill_id  
    public Int32 skillID
    {
        get{ return data.skill_id_;}
        set{ data.skill_id_ = value; }
    }

    // count  
    public Int32 count
    {
        get{ return data.count_;}
        set{ data.count_ = value; }
    }

    public override Int64 GetTrackKey()
    {
        return TaskCountKey.Gen(type, skillID);
    }

    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = count;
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
/// Keyed only by pos_no with target 1. pos and distance take no part in the key or in Prepare here,
/// so two conditions with the same pos_no share one counter.
/// </summary>
public class TCMoveToPos : TCBase
{
    public TCMoveToPosData data;
    public TCMoveToPos(TCMoveToPosData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TaskConditionTypes.TCT_MOVE_TO_POS;
    }


    // pos_no  
    public SByte posNo
    {
        get{ return data.pos_no_;}
        set{ data.pos_no_ = value; }
    }

    // pos  
    public Coodinate2D pos
    {
        get{ return data.pos_;}
        set{ data.pos_ = value; }
    }

    // distance  
    public Int32 distance
    {
        get{ return data.distance_;}
        set{ data.distance_ = value; }
    }

    public override Int64 GetTrackKey()
    {
        // posNo is an SByte. A negative value such as -1 widens to Int32 and is then cast to
        // UInt32 in Gen, giving a low half of 0xFFFFFFFF.
        return TaskCountKey.Gen(type, posNo);
    }

    
    public override Int64 Prepare(TaskStateInfo stateInfo)
    {
        // 准备
        Int64 key = GetTrackKey();

        TaskCountInfo cinfo = new TaskCountInfo();
        cinfo.dest_ = 1;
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

}
