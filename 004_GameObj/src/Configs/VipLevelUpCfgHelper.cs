/*
 * Singleton over the VIP level-up table from DataConfig/VipLevelUpCfg.bytes. It looks up rows by
 * level in data_ and reads the exp each level needs.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class VipLevelUpCfgHelper : VipLevelUpCfg, IBinCfgLoader
    {
        public VipLevelUpCfgHelper()
        {

        }

        private static VipLevelUpCfgHelper instance = null;
        public static VipLevelUpCfgHelper Instance
        {
            get
            {
                if (VipLevelUpCfgHelper.instance == null)
                {
                    VipLevelUpCfgHelper.instance = new VipLevelUpCfgHelper();
                }
                return VipLevelUpCfgHelper.instance;
            }
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/VipLevelUpCfg.bytes", this);
        }

        /// <summary>
        /// Builds on Get, so an unknown level gives 0 without throwing or logging.
        /// </summary>
        public long GetNeedExp(short level)
        {
            VipLevelUpCfgData cfg = Get(level);
            if (null == cfg)
            {
                return 0;
            }
            return cfg.need_exp_;
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            Thrift.Transport.TMemoryBuffer tMemBuf = new Thrift.Transport.TMemoryBuffer();
            Thrift.Protocol.TBinaryProtocol tProtocol = new Thrift.Protocol.TBinaryProtocol(tMemBuf);
            Write(tProtocol);
            return tMemBuf.GetBuffer();
        }

        public void Prepare()
        {

        }

        /// <summary>
        /// TryGetValue leaves cfg null on a miss, so an absent level returns null and nothing is
        /// logged.
        /// </summary>
        public VipLevelUpCfgData Get(short level)
        {
            VipLevelUpCfgData cfg = null;
            data_.TryGetValue(level, out cfg);
            return cfg;
        }
    }
}
