/*
 * Reads and writes game events over a Thrift protocol in a fixed field order: name, then target
 * object, then the untyped parameter array. Read must consume the fields in the order Write
 * produced them. EventDataList puts a 16-bit count in front of the items.
 */
using System.Collections.Generic;
using GameCommon.Serialize;
using Thrift.Protocol;

namespace GameData.DataDefs{
	public class EventData
	{
		public string eventName;
		public BaseObjectInfo eventTarget = new BaseObjectInfo();
		public object[] eventParams;
		
		public EventData()
		{
		}

		public void Write(TProtocol protocol)
		{
			protocol.WriteString(eventName);
			eventTarget.Write(protocol);
			VarParam.WriteArray(eventParams, protocol);
		}
		
		public void Read(TProtocol protocol)
		{
			eventName = protocol.ReadString();
			eventTarget.Read(protocol);
			VarParam.ReadArray(ref eventParams, protocol);
		}
	}

	public class EventDataList : List<EventData>
	{
		public EventDataList()
		{
		}

		public void Write(TProtocol protocol)
		{
			// The cast narrows Count to 16 bits, so 40000 entries would wrap to -25536 and the
			// loop below would write no items.
			short count = (short)this.Count;
			protocol.WriteI16(count);

            for(short i=0; i<count; ++i)
                this[i].Write(protocol);
		}

		/// <summary>
		/// Appends to whatever the list already holds.
		/// </summary>
		public void Read(TProtocol protocol)
		{
			short count = protocol.ReadI16();
			for(short i=0; i<count; ++i)
			{
				EventData e = new EventData();
				e.Read(protocol);
				this.Add(e);
			}
		}
	}
}
