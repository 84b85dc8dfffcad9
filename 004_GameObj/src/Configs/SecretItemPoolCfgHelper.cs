/*
 * Loads the secret item pool and finds an item by commodity id.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class SecretItemPoolCfgHelper : SecretItemPoolCfg, IBinCfgLoader
    {
        static private SecretItemPoolCfgHelper instance;

        public SecretItemPoolCfgHelper()
        {
        }

        /// <summary>
        /// Singleton created lazily and shared by all callers.
        /// </summary>
        public static SecretItemPoolCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SecretItemPoolCfgHelper();
                }

                return instance;
            }
        }


        /// <summary>
        /// Linear scan of item_pool_list_ that compares commodity_id_ with the given id; the first
        /// match wins. No match returns null, and so does any exception during the scan, such as
        /// when the list was never filled.
        /// </summary>
        public SecretItemData Get(int class_id_)
        {
            try
            {
                foreach (SecretItemData data in item_pool_list_)
                {
                    if(data.commodity_id_ == class_id_)
                    {
                        return data;
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SecretItemPoolCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            // Reads the fields through the protocol that BinCfgManager builds over the bytes.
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
