/*
 * Talk element classes, each wrapping one Thrift data record. TalkElementBase exposes the shared
 * type, condition string and event string stored in the base part of that record. Each subclass
 * keeps the same record under its specific type and stamps its element kind into type when
 * constructed. Each subclass also overrides WriteBytes and ReadBytes to serialize its full record
 * rather than only the base part. Prepare parses the condition and event strings but, unlike the
 * scene and skill helpers, leaves them in place.
 */
using CoreSystem;
using GameData;
using GameCommon;
using TalkElementType = Data.TalkElementTypes;

namespace GameObj.Configs
{
    public class TalkElementBase
    {
        /// <summary>
        /// Each subclass constructor passes its own record here, so the base properties read and
        /// write fields of that same subclass record.
        /// </summary>
        public TalkElementBaseData baseData;

        public TalkElementBase(TalkElementBaseData data)
        {
            baseData = data;
        }


        public sbyte type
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

        public string conditionsStr
        {
            get
            {
                return baseData.conditions_str_;
            }
            set
            {
                baseData.conditions_str_ = value;
            }
        }

        public string eventsStr
        {
            get
            {
                return baseData.events_str_;
            }
            set
            {
                baseData.events_str_ = value;
            }
        }

        public ExprBase conditions;
        public EventCall events;

        /// <summary>
        /// The results are a snapshot. Changing conditionsStr or eventsStr, or reading new bytes,
        /// does not update conditions or events until Prepare runs again. None of the subclasses
        /// shown override this method.
        /// </summary>
        public virtual void Prepare()
        {
            conditions = ConditionParser.Instance.Parse(conditionsStr);
            events = EventParser.Instance.Parse(eventsStr);
        }

        /// <summary>
        /// Serializes only the base record. Each subclass overrides this so its extra fields such
        /// as text or task id are included.
        /// </summary>
        public virtual void WriteBytes(Thrift.Protocol.TProtocol protocol)
        {
            baseData.Write(protocol);
        }

        public virtual void ReadBytes(Thrift.Protocol.TProtocol protocol)
        {
            baseData.Read(protocol);
        }
    }

    public class TalkElementContext : TalkElementBase
    {
        /// <summary>
        /// The same object as baseData, typed as the context record so that text_ can be reached.
        /// </summary>
        public TalkElementContextData data;

        public TalkElementContext(TalkElementContextData data)
            :base(data)
        {
            this.data = data;
            // Overwrites whatever type_ the record arrived with. The enum value is converted to
            // the sbyte field through the type setter.
            type = (int)TalkElementType.TALK_ELEMENT_CONTEXT;
        }

        public string text
        {
            get
            {
                return data.text_;
            }
            set
            {
                data.text_ = value;
            }
        }

        public override void WriteBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Write(protocol);
        }

        public override void ReadBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Read(protocol);
        }
    }

    public class TalkElementBtn : TalkElementBase
    {
        public TalkElementBtnData data;

        public TalkElementBtn(TalkElementBtnData data)
            : base(data)
        {
            this.data = data;
            // Marks this element as a button, overwriting the record's own type_.
            type = (int)TalkElementType.TALK_ELEMENT_BUTTON;
        }

        public string text
        {
            get
            {
                return data.text_;
            }
            set
            {
                data.text_ = value;
            }
        }

        public override void WriteBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Write(protocol);
        }

        public override void ReadBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Read(protocol);
        }
    }

    public class TalkElementTask : TalkElementBase
    {
        public TalkElementTaskData data;

        public TalkElementTask(TalkElementTaskData data)
            : base(data)
        {
            this.data = data;
            // Marks this element as a task, overwriting the record's own type_. The task id and
            // text both live on the task record.
            type = (int)TalkElementType.TALK_ELEMENT_TASK;
        }

        public short taskID
        {
            get
            {
                return data.task_id_;
            }
            set
            {
                data.task_id_ = value;
            }
        }

        public string text
        {
            get
            {
                return data.text_;
            }
            set
            {
                data.text_ = value;
            }
        }

        public override void WriteBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Write(protocol);
        }

        public override void ReadBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Read(protocol);
        }
    }


    /// <summary>
    /// Carries a task id but, unlike TalkElementTask, has no text property.
    /// </summary>
    public class TalkElementTaskItem : TalkElementBase
    {
        public TalkElementTaskItemData data;

        public TalkElementTaskItem(TalkElementTaskItemData data)
            : base(data)
        {
            this.data = data;
            // Marks this element as a task item, overwriting the record's own type_.
            type = (int)TalkElementType.TALK_ELEMENT_TASK_ITEM;
        }

        public short taskID
        {
            get
            {
                return data.task_id_;
            }
            set
            {
                data.task_id_ = value;
            }
        }

        public override void WriteBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Write(protocol);
        }

        public override void ReadBytes(Thrift.Protocol.TProtocol protocol)
        {
            data.Read(protocol);
        }
    }
}
