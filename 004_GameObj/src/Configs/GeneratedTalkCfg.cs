/*
 * Dialogue elements that each wrap one Thrift data object and stamp their element type into the
 * shared base data. They expose that data's fields as properties and serialize by passing the
 * protocol straight to it. The text element also turns its link strings into parsed event calls
 * during Prepare. GetLnkEvent then serves those calls by link number.
 */
using System.Runtime.CompilerServices;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Data;
namespace GameObj.Configs
{
public class TalkElementText : TalkElementBase
{
    public TalkElementTextData data;
    public TalkElementText(TalkElementTextData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TalkElementTypes.TET_TEXT;
    }


    // text  
    public string text
    {
        get{ return data.text_;}
        set{ data.text_ = value; }
    }

    // linkEventStrs  
    public CoreSystem.Basis.Map<int,string> linkEventStrs
    {
        get{ return data.link_event_strs_;}
        set{ data.link_event_strs_ = value; }
    }

    // 事件链接
    public CoreSystem.Basis.Map<int, EventCall> linkEvents = new CoreSystem.Basis.Map<int, EventCall>(0);
    /// <summary>
    /// Returns null and logs when the link number has no entry. That holds for every number until
    /// Prepare has filled linkEvents.
    /// </summary>
    public EventCall GetLnkEvent(int lnkNo)
    {
        EventCall res = null;
        if(!linkEvents.TryGetValue(lnkNo, out res))
        {
            CoreSystem.Assistant.DebugHelper.Log("lnkNo  " + lnkNo + "not found.");
        }
        return res;
    }


    /// <summary>
    /// Runs the base preparation first, then parses each link string once with EventParser. Each
    /// result is stored under the same link number, and linkEventStrs itself is left unchanged.
    /// </summary>
    public override void Prepare()
    {
        base.Prepare();

        var _itor0 = linkEventStrs.GetEnumerator();
        while(_itor0.MoveNext())
        {
            EventCall call = EventParser.Instance.Parse(_itor0.Current.Value);
            linkEvents.Add(_itor0.Current.Key, call);
        }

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
/// The item, NPC and model elements each carry a single field and have no Prepare of their own;
/// they only wrap their data.
/// </summary>
public class TalkElementItem : TalkElementBase
{
    public TalkElementItemData data;
    public TalkElementItem(TalkElementItemData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TalkElementTypes.TET_ITEM;
    }


    // class_id  
    public short classID
    {
        get{ return data.class_id_;}
        set{ data.class_id_ = value; }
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


public class TalkElementNpc : TalkElementBase
{
    public TalkElementNpcData data;
    public TalkElementNpc(TalkElementNpcData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TalkElementTypes.TET_NPC;
    }


    // class_id  
    public short classID
    {
        get{ return data.class_id_;}
        set{ data.class_id_ = value; }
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


public class TalkElementModel : TalkElementBase
{
    public TalkElementModelData data;
    public TalkElementModel(TalkElementModelData data) : base(data)
    {
        this.data = data;
        type = (sbyte)TalkElementTypes.TET_MODEL;
    }


    // path  
    public string path
    {
        get{ return data.path_;}
        set{ data.path_ = value; }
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
