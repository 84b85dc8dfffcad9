/*
 * Applies a server change set to the servant bag. The slot maps, covenant, recruit data and
 * seek-hero column are replaced wholesale. Each changed servant is then either added as new or
 * merged into its existing record. levelup is cleared first, so after the call it holds only the
 * servants that gained a level in this change, keyed by guid with their class id. The listener is
 * told about new servants and about fate relations that become active.
 */
using System.Collections.Generic;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using CoreSystem.Basis;

namespace GameObj.Components
{
    /// <summary>
    /// 侍从列表状态同步监听
    /// 增删改的情况：
    /// 1.新侍从增加
    /// 2.升级、洗练、重铸、摸骨、收服、觉醒、磨练、潜力........侍从数据发生变化
    /// 3.培养、喂食侍从 和 培养的侍從 喂食的侍从被回收
    /// 4.侍从(代入]出战\离队
    /// </summary>
    public partial class ServantComponent
    {
        public void ApplyChanges(MiscServantDataChange change)
        {
            levelup.Clear();
            List<ServantItemData> changes = change.changes_;
            Bag.bagDataRef.fight_servant_guid_ = change.fight_servant_guid_;
            Bag.bagDataRef.assist_servant_guid_ = change.assist_servant_guid_;
            Bag.bagDataRef.covenant_ = change.covenant_;
            Bag.bagDataRef.servant_recruit_ = change.servant_recruit_;
            Bag.bagDataRef.seek_hero_column_ = change.seek_hero_column_;
            for (int i = 0; i < changes.Count; i++)
            {
                ServantItemData data = changes[i];
                ServantItemData item = bag.Get(data.guid_);
                if (data.status_ == (sbyte)ServantStatus.Eliminator)
                {
                    bag.Remove(data.guid_);
                }
                if (item == null)
                {
                    bag.Add(data);
                    //监听新侍从增加
                    if (listernner != null)
                    {
                        listernner.OnServantAdd(data, change.reason_);
                    }
                    // A new servant with grade above 1 sets the servant pack flag in
                    // UseableDataManager.
                    if (data.grade_ > 1)
                    {
                        UseableDataManager.Instance.SetServantPackFlag(true);
                    }
                }
                else
                {
                    // Compared before Clone below overwrites the old level.
                    if (data.level_ > item.level_)
                    {
                        levelup.Add(item.guid_, item.class_id_);
                    }
                    // Only relations that are inactive in the old record and active in the new one
                    // fire OnFateActive. Relations missing from the old record are not reported.
                    Map<short, FateRelationData>.Enumerator FateRelationDataIter = item.fate_relation_.GetEnumerator();
                    while (FateRelationDataIter.MoveNext())
                    {
                        if (FateRelationDataIter.Current.Value.is_activating_ == false)
                        {
                            if (data.fate_relation_.ContainsKey(FateRelationDataIter.Current.Key))
                            {
                                if (data.fate_relation_[FateRelationDataIter.Current.Key].is_activating_)
                                {
                                    if (listernner != null)
                                    {
                                        listernner.OnFateActive(FateRelationDataIter.Current.Key);
                                    }
                                }
                            }
                        }
                    }
                    // Runs last because the level and fate comparisons above need the old values.
                    item.Clone(data);
                }
            }
        }
    }
}
