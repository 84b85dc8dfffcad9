/*
 * Wraps the level experience table from DataConfig/LevelExpr.bytes and answers player exp per
 * level and servant exp per level and quality from data_. Prepare parses each level's event string
 * into an EventCall and stores it in LevelUpEvent under the same level key, so it has to run after
 * the table has been read.
 */
using System;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class LevelExpCfgHelper : LevelExpCfg, IBinCfgLoader
    {
        public LevelExpCfgHelper()
        {

        }
        public Map<short, EventCall> LevelUpEvent = new Map<short,EventCall>();
        private static LevelExpCfgHelper instance = null;
        public static LevelExpCfgHelper Instance
        {
            get
            {
                if (LevelExpCfgHelper.instance == null)
                {
                    LevelExpCfgHelper.instance = new LevelExpCfgHelper();
                }
                return LevelExpCfgHelper.instance;
            }
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/LevelExpr.bytes", this);
        }

        /// <summary>
        /// Uses the data_ indexer directly and turns any exception from that lookup into 0.
        /// </summary>
        public long GetPlayerExp(short level)
        {
            try
            {
                return data_[level].player_exp_;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Sums the servant exp of levels 1 through level for the servant's quality; for level 3 it
        /// adds the entries of levels 1, 2 and 3. A level of 0 or less skips the loop and returns
        /// 0. Any exception during the sum is logged as an error and also gives 0.
        /// </summary>
        public long GetServantAllExpFromLevel(short level, ServantItemData servantItem)
        {
            try
            {
                long exp = 0;
                for (int i = 1; i <= level; i++)
                {
                    exp += data_[(short)i].servant_exp_[servantItem.quality_];
                }
                return exp;
            }
            catch (Exception e)
            {
                DebugHelper.LogError("获取副将达到此等级的所有exp出错"+e.Message);
            }
            return 0;
        }

        /// <summary>
        /// Gives the exp for the servant's current level and quality only, unlike the cumulative
        /// sum above. A missing level or a missing quality is logged and gives 0.
        /// </summary>
        public long GetServantExp(ServantItemData item)
        {
            LevelExpCfgData cfg = null;
            if (false == data_.TryGetValue((short)item.level_, out cfg))
            {
                DebugHelper.Log("ServantLevel  " + item.level_ + "not found.");
                return 0;
            }

            long exp = 0;
            if (false == cfg.servant_exp_.TryGetValue(item.quality_, out exp))
            {
                DebugHelper.Log("ServantQuality  " + item.quality_ + "not found.");
                return 0;
            }

            return exp;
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
            foreach (var data in data_)
            {
                // Each parsed call is stored under the same short key as its row, so level-up
                // events are looked up by level.
                EventCall call = EventParser.Instance.Parse(data.Value.event_str_);
                LevelUpEvent.Add(data.Key, call);
            }
        }
    }
}
