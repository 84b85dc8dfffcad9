/*
 * Exposes the global constant table as a lazily created singleton that loads itself from
 * DataConfig/GlobalConstCfg.bytes through BinCfgManager and can write itself back out as Thrift
 * binary. GetEquipMixExp maps an item quality to the matching mix-exp constant read from that
 * table.
 */
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class GlobalConstCfgHelper : GlobalConstCfg, IBinCfgLoader
    {
        public GlobalConstCfgHelper()
        {

        }
        private static GlobalConstCfgHelper instance = null;
        public static GlobalConstCfgHelper Instance
        {
            get
            {
                if (GlobalConstCfgHelper.instance == null)
                {
                    GlobalConstCfgHelper.instance = new GlobalConstCfgHelper();
                }
                return GlobalConstCfgHelper.instance;
            }
        }

        /// <summary>
        /// Returns the mix exp for white, green, blue or purple quality; any other value, including
        /// any quality above purple, gives 0. The short argument is compared against the enum
        /// values cast to int.
        /// </summary>
        public int GetEquipMixExp(short qulity)
        {
            switch (qulity)
            {
                case (int)ITEM_QUALITY.ITEM_QUALITY_WHITE:
                    return white_mix_exp;
                case (int)ITEM_QUALITY.ITEM_QUALITY_GREEN:
                    return green_mix_exp;
                case (int)ITEM_QUALITY.ITEM_QUALITY_BLUE:
                    return blue_mix_exp;
                case (int)ITEM_QUALITY.ITEM_QUALITY_PURPLE:
                    return purple_mix_exp;
            }
            return 0;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/GlobalConstCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            // Writes the current field values with Thrift's binary protocol into an in-memory
            // buffer and returns that buffer's bytes.
            Thrift.Transport.TMemoryBuffer tMemBuf = new Thrift.Transport.TMemoryBuffer();
            Thrift.Protocol.TBinaryProtocol tProtocol = new Thrift.Protocol.TBinaryProtocol(tMemBuf);
            Write(tProtocol);
            return tMemBuf.GetBuffer();
        }

        public void Prepare()
        {
        }
    }
}
