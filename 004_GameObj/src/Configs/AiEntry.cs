/*
 * Turns a raw AI config into linked runtime objects. AiCfgHelper builds an AiCfgDataHelper for an
 * AI id only when Get or Prepare(int) first asks for it, and that helper wires policy items,
 * policies and states together. Policy items get parsed conditions plus then and else actions with
 * parsed events, policies get their entry item, and states get their policies keyed by the hash
 * code of the policy name. Links between items, and from actions to policies, are set in a final
 * pass after every id index is filled.
 */
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class AiStateHelper
    {
        public AiState data;
        public Map<int, AiPolicyHelper> aiPolicies = new Map<int, AiPolicyHelper>();

        public AiStateHelper(AiState cfg)
        {
            data = cfg;
        }

        /// <summary>
        /// Looks up by policyName.GetHashCode(), matching how Prepare(AiStateHelper) keys the map;
        /// returns null for an unknown name.
        /// </summary>
        public AiPolicyHelper Get(string policyName)
        {
            AiPolicyHelper ret = null;
            aiPolicies.TryGetValue(policyName.GetHashCode(), out ret);
            return ret;
        }
    }
    
    public class AiCfgDataHelper
    {
        public AiCfgData data;
        public Map<int, AiStateHelper> aiStates = new Map<int, AiStateHelper>();

        /// <summary>
        /// Id indexes used only while Prepare resolves links; Prepare clears both at its end, so
        /// the private getters find nothing afterwards.
        /// </summary>
        private Map<int, AiPolicyItemHelper> policyItemIdxes = new Map<int, AiPolicyItemHelper>();
        private Map<int, AiPolicyHelper>  policyIdxes = new Map<int, AiPolicyHelper>();
        private bool isPrepared = false;

        public AiCfgDataHelper(AiCfgData cfg)
        {
            data = cfg;
        }

        private AiPolicyItemHelper GetAiPolicyItem(int id)
        {
            AiPolicyItemHelper ret = null;
            policyItemIdxes.TryGetValue(id, out ret);
            return ret;            
        }

        private AiPolicyHelper GetAiPolicy(int id)
        {
            AiPolicyHelper ret = null;
            policyIdxes.TryGetValue(id, out ret);
            return ret;
        }

        /// <summary>
        /// Keys are the hash codes of the state names, as stored in Prepare.
        /// </summary>
        public AiStateHelper Get(string str)
        {
            AiStateHelper ret = null;
            aiStates.TryGetValue(str.GetHashCode(), out ret);
            return ret;
        }

        /// <summary>
        /// Runs once per helper, and the order matters. Items are built first, then policies so
        /// Prepare(AiPolicyHelper) can find its entry item, then states so their policies already
        /// exist. Item-to-item and action-to-policy links are resolved only at the end, because an
        /// item may point at any item or policy regardless of table order.
        /// </summary>
        public void Prepare()
        {
            if (isPrepared == true)
            {
                return;
            }
            isPrepared = true;

            {
                var ie = data.all_policy_item_idxes_;
                ie.Begin();
                AiPolicyItemHelper zj;
                while (ie.Next())
                {
                    zj = new AiPolicyItemHelper(ie.Value);
                    Prepare(zj);
                    policyItemIdxes.Add(ie.Key, zj);
                }
                ie.Clear();
            }

            {
                var ie = data.all_policy_idxes_;
                ie.Begin();
                AiPolicyHelper zj;
                while (ie.Next())
                {
                    zj = new AiPolicyHelper(ie.Value);
                    Prepare(zj);
                    policyIdxes.Add(ie.Key, zj);
                }
                ie.Clear();
            }

            {
                var ie = data.ai_states_;
                ie.Begin();
                AiStateHelper zj;
                while (ie.Next())
                {
                    zj = new AiStateHelper(ie.Value);
                    Prepare(zj);
                    aiStates.Add(ie.Key.GetHashCode(), zj);
                }
                ie.Clear();
            }

            {
                policyItemIdxes.Begin();
                while (policyItemIdxes.Next())
                {
                    PrepareItemRelations(policyItemIdxes.Value);
                }
                policyItemIdxes.Clear();
            }

            policyIdxes.Clear();
        }

        /// <summary>
        /// Policy ids with no matching policy are skipped, so the state simply has no entry for
        /// that name.
        /// </summary>
        private void Prepare(AiStateHelper cfg)
        {
            var ie = cfg.data.ai_policies_;
            ie.Begin();
            AiPolicyHelper zj;
            while (ie.Next())
            {
                zj = GetAiPolicy(ie.Value);
                if (zj == null)
                {
                    continue;
                }
                cfg.aiPolicies.Add(ie.Key.GetHashCode(), zj);
            }
            ie.Clear();
        }

        private void Prepare(AiPolicyHelper cfg)
        {
            cfg.entry     = GetAiPolicyItem(cfg.data.entry_policy_item_id_);
        }

        /// <summary>
        /// Condition and event strings are parsed once and then set to null, so only the parsed
        /// objects are kept.
        /// </summary>
        private void Prepare(AiPolicyItemHelper cfg)
        {
            cfg.conditions = ConditionParser.Instance.Parse(cfg.data.conditions_str_);
            cfg.data.conditions_str_ = null;

            cfg.action = new AiActionHelper(cfg.data.actions_);
            cfg.elseAction = new AiActionHelper(cfg.data.else_actions_);

            Prepare(cfg.action);
            Prepare(cfg.elseAction);
        }

        private void Prepare(AiActionHelper cfg)
        {
            cfg.events = AiEventParser.Instance.Parse(cfg.data.events_str_);
            cfg.data.events_str_ = null;
        }

        /// <summary>
        /// An id without a match gives null: a null nextItem ends the item chain, and a null policy
        /// makes the action run its own events.
        /// </summary>
        private void PrepareItemRelations(AiPolicyItemHelper cfg)
        {
            cfg.nextItem = GetAiPolicyItem(cfg.data.next_policy_item_id_);
            cfg.action.policy = GetAiPolicy(cfg.action.data.policy_id_);
            cfg.elseAction.policy = GetAiPolicy(cfg.elseAction.data.policy_id_);
        }
    }

    public class AiCfgHelper : AiCfg, IBinCfgLoader
    {
        static AiCfgHelper instance;

        public Map<int, AiCfgDataHelper> aiDatas = new Map<int, AiCfgDataHelper>();

        public AiCfgHelper()
        {
            
        }

        public static AiCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AiCfgHelper();
                }

                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public Map<int, AiCfgDataHelper> Datas
        {
            get { return aiDatas; }
        }

        /// <summary>
        /// On a miss it prepares the AI from the loaded table and looks again; the result is still
        /// null if the id is not in ai_datas_.
        /// </summary>
        public AiCfgDataHelper Get(int aiID)
        {
            AiCfgDataHelper ret = null;
            if( !aiDatas.TryGetValue(aiID, out ret) )
            {
                Prepare(aiID);
                aiDatas.TryGetValue(aiID, out ret);
            }
            return ret;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/AiCfg.bytes", this);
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

        /// <summary>
        /// Empty because AI data is prepared per id on first use rather than right after load.
        /// </summary>
        public void Prepare()
        {
        }

        public void Prepare(int aiID)
        {
            if (aiDatas.ContainsKey(aiID))
            {
                return;
            }

            AiCfgData cfg = null;
            if (!ai_datas_.TryGetValue(aiID, out cfg))
            {
                return;
            }

            // The helper is stored before its own Prepare runs.
            AiCfgDataHelper zj = new AiCfgDataHelper(cfg);
            aiDatas.Add(aiID, zj);
            zj.Prepare();
        }
    }
}
