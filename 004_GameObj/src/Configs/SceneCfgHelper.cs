/*
 * Singleton over the deserialized scene table in the inherited datas_. On first Get for a scene,
 * it wraps that scene's record in a prepared SceneCfgDataHelper and caches it in Datas. Load hands
 * the file path to BinCfgManager. OnDataLoaded reads the bytes into the inherited fields through
 * the protocol from BinCfgManager.GetProtocol. ToBytes writes those fields back with the Thrift
 * binary protocol.
 */
using CoreSystem;
using CoreSystem.Basis;
using GameData;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class SceneCfgHelper : SceneCfg, IBinCfgLoader
    {
        private static SceneCfgHelper instance;
        public Map<short, SceneCfgDataHelper> Datas = new Map<short, SceneCfgDataHelper>();
        public SceneCfgHelper(){}
        
        public static SceneCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SceneCfgHelper();
                }
                return instance;
            }
        }

        public SceneCfgDataHelper Get(short sceneNo)
        {
           SceneCfgDataHelper crv = null;
            if (!Datas.TryGetValue(sceneNo, out crv))
            {
                // Prepare returns without adding anything for an unknown scene, so crv stays null.
                // That scene is looked up again on every later call.
                Prepare(sceneNo);
                Datas.TryGetValue(sceneNo, out crv);
            }
            return crv;
        }

        public MissionCfgDataHelper GetMissionCfg(short sceneNo)
        {
            var cfg = Get(sceneNo);
            if (cfg == null)
            {
                return null;
            }
            return cfg.missionCfg;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SceneCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            TProtocol iprot = BinCfgManager.GetProtocol(bytes);
            Read(iprot);
        }

        /// <summary>
        /// The helpers share the records in datas_, so any scene already prepared serializes with
        /// its trap condition and event strings set to null.
        /// </summary>
        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol tp = new TBinaryProtocol(trans);
            Write(tp);
            return trans.GetBuffer();
        }

        public void Prepare()
        {
        }

        public void Prepare(short sceneNo)
        {
            if (Datas.ContainsKey(sceneNo))
            {
                return;
            }
            var cfg = GetData(sceneNo);
            if (cfg == null)
            {
                return;
            }
            var helper = new SceneCfgDataHelper(cfg);
            // The helper is cached before its Prepare runs. If Prepare throws, the partly built
            // helper stays in Datas.
            Datas.Add(sceneNo, helper);
            helper.Prepare();
        }
        /// <summary>
        /// Returns the raw record without creating or caching a helper. The route walk in
        /// SceneCfgDataHelper uses this, so reaching a scene during the walk does not prepare it.
        /// </summary>
        internal SceneCfgData GetData(short sceneNo)
        {
            SceneCfgData crv = null;
            datas_.TryGetValue(sceneNo, out crv);
            return crv;
        }

    }
}
