/*
 * Holds the panel guide config as a lazily created shared instance. After the bytes are read into
 * the inherited panel_guide_map_, Prepare wraps each record in a PanelGuideDataHelper, which
 * parses its steps, and stores it in guideDatas under the same key. Get reads only guideDatas.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using GameData.DataDefs;
using Thrift.Transport; 
using Thrift.Protocol;  
namespace GameObj.Configs
{
    public class PanelGuideCfgDataHelper : PanelGuideCfgData, IBinCfgLoader
    {
        public Map<int, PanelGuideDataHelper> guideDatas = new Map<int, PanelGuideDataHelper>();

        public PanelGuideCfgDataHelper() { }

        private static PanelGuideCfgDataHelper instance = null;
        public static PanelGuideCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PanelGuideCfgDataHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// A missing ID is logged through DebugHelper.LogException, and null is returned rather
        /// than an exception thrown.
        /// </summary>
        public PanelGuideDataHelper Get(int guideID) {
            PanelGuideDataHelper guide = null;
            if (!guideDatas.TryGetValue(guideID, out guide)) {
                DebugHelper.LogException(new System.Exception("guideID error ->" + guideID));
            }
            return guide;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/PanelGuidesCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer memoryBuffer = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol(memoryBuffer);
            Write(protocol);
            return memoryBuffer.GetBuffer();
        }

        public void Prepare()
        {
            foreach (var pair in this.panel_guide_map_)
            {
                PanelGuideDataHelper actionData = new PanelGuideDataHelper(pair.Value);
                // Keyed by the table key, not by the helper's guideID, which is a hash of the
                // record name.
                guideDatas.Add(pair.Key, actionData);
            }
        }
    }
}
