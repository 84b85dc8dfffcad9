/*
 * Applies a servant's active fate relations as rate bonuses. For each relation flagged
 * is_activating_, Init adds its configured accomplish_rate_ under accomplish_type_, with a flat
 * part of 0. A relation with no config ends the loop, so later entries in enumeration order are
 * not applied.
 */
using CoreSystem.Basis;
using GameCommon;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;

namespace GameObj.Components
{
    public class FateRelationComponent
    {
        private Map<short, FateRelationData> fate_relation_;
        public FateRelationComponent(Map<short, FateRelationData> value)
        {
            fate_relation_ = value;
        }

        public void Init(Servant servant)
        {
            Map<short, FateRelationData>.Enumerator it = fate_relation_.GetEnumerator();
            while (it.MoveNext())
            {
                if (!it.Current.Value.is_activating_)
                    continue;

                FateRelation config = FateRelationCfgDataHelper.Instance.Get(it.Current.Key);
                if (config == null)
                    return;

                servant.CreatureDataComponent.AddChange(config.accomplish_type_, 0, config.accomplish_rate_);
            }
        }
    }
}
