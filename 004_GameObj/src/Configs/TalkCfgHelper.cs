/*
 * Decodes the talk configuration into helper objects and encodes it back. TalkCfgHelper walks each
 * loaded talk, and TalkDataHelper walks that talk's boxes. TalkBoxHelper turns each stored byte
 * blob into a TalkElemList of typed element objects and prepares them. On the way back,
 * PrepareWrite cascades from the top helper and re-serializes every element list into its box's
 * blob. Those blobs sit in the inherited data that Write emits. Prepare must run after loading,
 * and PrepareWrite after Prepare, because it walks the dictionaries Prepare fills.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using Data;

namespace GameObj.Configs
{
/// <summary>
/// Holds the decoded elements of one blob. The buffer and protocol are static and shared by every
/// instance, so the buffer returned by one WriteElements call is overwritten by the next.
/// </summary>
public class TalkElemList : GameCommon.Serializable
{
    public List<TalkElementBase> lst = new List<TalkElementBase>();
    static TMemoryBufferEx buffer = new TMemoryBufferEx();
    static TBinaryProtocol protocol = null;

    static TalkElemList()
    {
        protocol = new TBinaryProtocol(buffer);
    }

    public TalkElemList()
    {
    }


    /// <summary>
    /// Layout: an Int16 element count, then for each element its type byte and its own bytes;
    /// ReadElements expects exactly this order. A count above 32767 wraps in the Int16 cast to a
    /// negative value, which ReadElements reads back as no elements.
    /// </summary>
    public TMemoryBufferEx WriteElements()
    {
        buffer.Reset();

        protocol.WriteI16((Int16)lst.Count);
        for(int i = 0; i < lst.Count; ++i)
        {
            TalkElementBase elem = lst[i];
            protocol.WriteByte(elem.type);
            elem.WriteBytes(protocol);
        }

        return buffer;
    }



    /// <summary>
    /// The stored blob must be a TMemoryBufferEx at run time, or the cast throws
    /// InvalidCastException. Elements are appended to lst, so a list read twice keeps its old
    /// entries. An unknown type byte throws and stops reading, leaving the elements already added.
    /// </summary>
    public void ReadElements(TBinaryData data)
    {
        buffer.Reset((TMemoryBufferEx)data);

        Int16 eleCount = protocol.ReadI16();
        TalkElementBase elem = null;

        for(Int16 i = 0; i < eleCount; ++i)
        {
            TalkElementTypes type = (TalkElementTypes)protocol.ReadByte();
            switch (type)
            {
            case TalkElementTypes.TET_CONTEXT:
                elem = new TalkElementContext(new TalkElementContextData());
                break;
            case TalkElementTypes.TET_BTN:
                elem = new TalkElementBtn(new TalkElementBtnData());
                break;
            case TalkElementTypes.TET_MARK_TASK:
                elem = new TalkElementTask(new TalkElementTaskData());
                break;
            case TalkElementTypes.TET_TASK_ITEM:
                elem = new TalkElementTaskItem(new TalkElementTaskItemData());
                break;
            case TalkElementTypes.TET_TEXT:
                elem = new TalkElementText(new TalkElementTextData());
                break;
            case TalkElementTypes.TET_ITEM:
                elem = new TalkElementItem(new TalkElementItemData());
                break;
            case TalkElementTypes.TET_NPC:
                elem = new TalkElementNpc(new TalkElementNpcData());
                break;
            case TalkElementTypes.TET_MODEL:
                elem = new TalkElementModel(new TalkElementModelData());
                break;
            default:
                throw new Exception("错误的条件类型");
            }

            elem.ReadBytes(protocol);
            lst.Add(elem);
        }
    }


    public void Prepare()
    {
        for (int i = 0; i < lst.Count; ++i)
        {
            lst[i].Prepare();
        }
    }
}

public class TalkBoxHelper
{
    public TalkBox data;

    public Dictionary<sbyte, TalkElemList> elementsHelper = new Dictionary<sbyte, TalkElemList>();

    public TalkBoxHelper(TalkBox cfg)
    {
        data = cfg;
    }

    /// <summary>
    /// Each key of data.elements_ gets its own TalkElemList. Dictionary.Add throws
    /// ArgumentException on a key already present, so a second Prepare on the same helper fails.
    /// </summary>
    public void Prepare()
    {
        var _itor_ele = data.elements_.GetEnumerator();
        while(_itor_ele.MoveNext())
        {
            TalkElemList lst = new TalkElemList();
            lst.ReadElements(_itor_ele.Current.Value);
            lst.Prepare();
            elementsHelper.Add(_itor_ele.Current.Key, lst);
        }
    }
    /// <summary>
    /// WriteElements returns the shared static buffer. Its bytes are cloned into the box's own blob
    /// at once, before the next list's write resets it.
    /// </summary>
    public void PrepareWrite()
    {
        var _itor_ele = elementsHelper.GetEnumerator();
        while (_itor_ele.MoveNext())
        {
            ((TMemoryBufferEx)data.elements_[_itor_ele.Current.Key]).Clone(_itor_ele.Current.Value.WriteElements());
        }
    }

}

public class TalkDataHelper
{
    public TalkData data;

    public EventCall events;

    public Dictionary<Int32, TalkBoxHelper> boxesHelper = new Dictionary<Int32, TalkBoxHelper>();

    /// <summary>
    /// The event string is parsed here, so events is usable before Prepare runs.
    /// </summary>
    public TalkDataHelper(TalkData cfg)
    {
        data = cfg;
        events = EventParser.Instance.Parse(data.events_str_);
    }

    /// <summary>
    /// Logs and returns null when the box ID is missing, which is also the result for every ID
    /// before Prepare.
    /// </summary>
    public TalkBoxHelper Get(Int32 boxID)
    {
        TalkBoxHelper res = null;
        if(!boxesHelper.TryGetValue(boxID, out res))
        {
            DebugHelper.Log("boxID  " + boxID + "not found.");
        }
        return res;
    }

    public void Prepare()
    {
        var _itor_box = data.boxes_.GetEnumerator();
        while(_itor_box.MoveNext())
        {
            TalkBoxHelper box = new TalkBoxHelper(_itor_box.Current.Value);
            box.Prepare();
            boxesHelper.Add(_itor_box.Current.Key, box);
        }
    }

    public void PrepareWrite()
    {
        var _itor = boxesHelper.GetEnumerator();
        while (_itor.MoveNext())
        {
            _itor.Current.Value.PrepareWrite();
        }
    }
}

public class TalkCfgHelper : TalkCfg, IBinCfgLoader
{
    private static TalkCfgHelper instance = null;

    public Dictionary<Int32, TalkDataHelper> talks = new Dictionary<Int32, TalkDataHelper>();

    public TalkCfgHelper()
    {
    }

    public static TalkCfgHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TalkCfgHelper();
            }

            return instance;
        }
        // Replaces the singleton; setting null makes the next get build a fresh, empty helper.
        set
        {
            instance = value;
        }
    }

    public TalkDataHelper Get(Int32 talkID)
    {
        TalkDataHelper res = null;
        if(!talks.TryGetValue(talkID, out res))
        {
            DebugHelper.Log("talkID  " + talkID + "not found.");
        }

        return res;

    }

    public void Load()
    {
        BinCfgManager.Load("DataConfig/TalkCfg.bytes", this);
    }
    /// <summary>
    /// Read fills only the inherited talks_; the talks dictionary stays empty until Prepare walks
    /// it.
    /// </summary>
    public void OnDataLoaded(byte[] bytes)
    {
        Read(BinCfgManager.GetProtocol(bytes));
    }

    /// <summary>
    /// Run PrepareWrite first so element edits held in the helpers are back in the box blobs inside
    /// the inherited data that Write serializes.
    /// </summary>
    public byte[] ToBytes()
    {
        TMemoryBuffer buf = new TMemoryBuffer();
        TBinaryProtocol protocol = new TBinaryProtocol(buf);
        Write(protocol);
        return buf.GetBuffer();
    }

    public void Prepare()
    {
        var _itor_talk = talks_.GetEnumerator();
        while (_itor_talk.MoveNext())
        {
            TalkDataHelper cfg = new TalkDataHelper(_itor_talk.Current.Value);
            cfg.Prepare();

            talks.Add(_itor_talk.Current.Key, cfg);
        }

    }

    public void PrepareWrite()
    {
        var _itor_talk = talks.GetEnumerator();
        while(_itor_talk.MoveNext())
        {
            _itor_talk.Current.Value.PrepareWrite();
        }
    }
}

}
