/*
 * Loads the message text table from a Thrift binary file and returns a message by its int id.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;
namespace GameObj.Configs
{
	public class MessageCfgHelper : MessageCfg, IBinCfgLoader
	{
		 static private MessageCfgHelper instance;

		public MessageCfgHelper ()
		{
		}
        /// <summary>
        /// Created on first access; all callers share the loaded table.
        /// </summary>
        static public MessageCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageCfgHelper();
                }

                return instance;
            }
        }
        public void Load()
        {
            BinCfgManager.Load("DataConfig/MessageCfg.bytes", this);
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

        /// <summary>
        /// A missing id returns the four-character text "null", not a null reference, so callers
        /// can show the result directly but can't tell it apart from a real message with a null
        /// check.
        /// </summary>
        public string Get(int errorid)
        {
            if (messages_data_.ContainsKey(errorid))
            {
                return messages_data_[errorid];
            }
            return "null";
        }

        public void Prepare()
        {
        }
	}
}
