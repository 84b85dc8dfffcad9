/*
 * Holds the guide config as a lazily created shared instance. Prepare walks guide_map_, whose
 * values are lists of guide records, and wraps each record in a GuideDataHelper. It files that
 * same helper twice: under its trigger type in guideTriggerMaps and under its guide ID in
 * guideMaps. Get and GetGuideList read only those two maps, so they find nothing before Prepare
 * has run.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Assistant;
using GameData.DataDefs;
namespace GameObj.Configs
{
    public class GuideCfgDataHelper : GuideCfgData, IBinCfgLoader
    {
        public Map<sbyte, List<GuideDataHelper>> guideTriggerMaps = new Map<sbyte, List<GuideDataHelper>>();
        public Map<int, GuideDataHelper> guideMaps = new Map<int, GuideDataHelper>();

        public GuideCfgDataHelper() { }

        private static GuideCfgDataHelper instance = null;

        public static GuideCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuideCfgDataHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// A missing ID is reported through DebugHelper.LogException rather than thrown, and null
        /// is returned.
        /// </summary>
        public GuideDataHelper Get(int guideID)
        {
            GuideDataHelper guide = null;
            if (!guideMaps.TryGetValue(guideID, out guide)) {
                DebugHelper.LogException(new System.Exception("guideID error ->" + guideID));
            }
            return guide;
        }
        /// <summary>
        /// Returns null, not an empty list, when no guide uses the trigger type.
        /// </summary>
        public List<GuideDataHelper> GetGuideList(sbyte triggerType) {
            List<GuideDataHelper> dataList = null;
            guideTriggerMaps.TryGetValue(triggerType, out dataList);
            return dataList;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/GuidesCfg.bytes", this);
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
            foreach (var pair in this.guide_map_)
            {
                pair.Value.ForEach((value) => {
                    GuideDataHelper actionData = new GuideDataHelper(value);
                    // Creates the list for a trigger type the first time that type is seen. For
                    // example, two guides with trigger type 1 end up in one shared list, in the
                    // order guide_map_ yields them.
                    if (!guideTriggerMaps.ContainsKey(value.trigger_type_))
                    {
                        guideTriggerMaps.Add(value.trigger_type_, new List<GuideDataHelper>());
                    }
                    guideTriggerMaps[value.trigger_type_].Add(actionData);
                    guideMaps.Add(actionData.guideID, actionData);
                });
            }
        }
    }
}
