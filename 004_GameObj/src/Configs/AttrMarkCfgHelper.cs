/*
 * Singleton for the attribute mark config: it is loaded from its bytes file through BinCfgManager
 * and exposes entries of attribute_mark_map by an sbyte key.
 */
using CoreSystem.Basis;
using GameData;
using Thrift.Protocol;

namespace GameObj.Configs
{
    public class AttrMarkCfgHelper : AttributeMarkCfg, IBinCfgLoader
    {
        /// <summary>
        /// Public, so code outside the class can read or replace the instance directly without
        /// going through the lazy getter.
        /// </summary>
        public static AttrMarkCfgHelper instance;

        public AttrMarkCfgHelper()
        {

        }
        public static AttrMarkCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AttrMarkCfgHelper();
                }
                return instance;
            }
        }
        public AttributeMarkData Get(sbyte key_)
        {
            // A failed lookup, such as a missing key, throws inside the try and comes back as
            // null.
            try
            {
                return attribute_mark_map[key_];
            }
            catch
            {
                return null;
            }
        }


        public void Load()
        {
            BinCfgManager.Load("DataConfig/AttributeMark.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            var buffer = new Thrift.Transport.TMemoryBuffer();
            var binaryProtocol = new Thrift.Protocol.TBinaryProtocol(buffer);
            Write(binaryProtocol);
            return buffer.GetBuffer();
        }

        public void Prepare()
        {

        }
    }
}
