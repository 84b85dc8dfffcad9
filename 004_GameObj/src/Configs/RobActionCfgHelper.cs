/*
 * Loads lists of event strings keyed by a short id and, on request, parses a list into EventCall
 * objects.
 */
using System;
using Thrift.Protocol;
using Thrift.Transport;
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
	public class RobActionCfgHelper : RobActionPoolCfg, IBinCfgLoader
	{
		static private  RobActionCfgHelper instance;
		public RobActionCfgHelper ()
		{
		}
		public static RobActionCfgHelper Instance
		{
			get
			{
				if(instance == null)
					instance = new RobActionCfgHelper();

				return instance;
			}
		}

        /// <summary>
        /// Appends to the caller's list without clearing it. An unknown id prints a console message
        /// and adds nothing. Strings that EventParser turns into null are skipped, so the output
        /// can be shorter than the list.
        /// </summary>
        public void GetCallList(short list_id, List<EventCall> call_list_out)
        {
            List<string> lists = Get(list_id);
            if (lists == null)
            {
                Console.WriteLine("call list not found");
                return;
            }
           for(int i = 0; i < lists.Count; ++i)
            {
                string c = lists[i];
                EventCall action = EventParser.Instance.Parse(c);
                if (action == null)
                {
                    continue;
                }
                 call_list_out.Add(action);
            }
        }

        public List<string> Get(short key_)
        {
            // Any exception from the map lookup, such as a missing key, becomes null, which
            // GetCallList treats as "not found".
            try
            {
                return rob_action_map[key_];
            }
            catch
            {
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/RobActionCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public void Prepare()
        {
        }
	}
}
