/*
 * Holds the player's hegemony data and merges server updates into it; Init must supply the data
 * first, since every method reads hegemony_data. An update copies lock, status and points, then
 * merges base-camp practice positions and buildings by key. The queries report whether a building
 * exists and whether a base-camp slot is occupied.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;

namespace GameObj.Components
{
    public class HegemonyComponent
    {
        public HegemonyData hegemony_data = null;
        public HegemonyComponent()
        {

        }
        public void Init(HegemonyData data)
        {
            hegemony_data = data;
        }
        public void OnHegemonyDataChange(LocalPlayer localplayer, MiscHegemonyUpdateData data)
        {
            hegemony_data.lock_ = data.lock_;
            hegemony_data.status_ = data.status_;
            hegemony_data.point_ = data.point_;
            OnBaseCampDataChange(data.train_pos_changes_);
            OnBuildChange(data.builds_changes_);
        }
        /// <summary>
        /// A building counts as open when it has any entry in builds_.
        /// </summary>
        public bool IsBuildingOpen(sbyte type)
        {
            if (hegemony_data.builds_.ContainsKey(type))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns -1 when the building is not open and 1 when it is the base camp and pos is
        /// occupied. It returns 0 in all other cases, including any open building other than the
        /// base camp.
        /// </summary>
        public int IsGirdItemUsed(sbyte type, sbyte pos)
        {
            if (IsBuildingOpen(type))
            {
                if (type == HegemonyTypes.BASE_CAMP) //大本营
                {
                    if (hegemony_data.base_camp_.practice_pos_.ContainsKey(pos))
                    {
                        return 1;
                    }
                    return 0;
                }
                return 0;
            }
            return -1;
        }
        /// <summary>
        /// Adds or overwrites buildings, and nothing here removes one.
        /// </summary>
        protected void OnBuildChange(Map<sbyte, HegemonyBuildData> data)
        {
            Map<sbyte, HegemonyBuildData>.Enumerator it = data.GetEnumerator();

            while (it.MoveNext())
            {
                hegemony_data.builds_[it.Current.Key] = it.Current.Value;
            }
        }
        protected void OnBaseCampDataChange(Map<sbyte, PracticePos> PracticePos)
        {
            Map<sbyte, PracticePos>.Enumerator it = PracticePos.GetEnumerator();

            while (it.MoveNext())
            {
                // A slot status of NONE means the practice position was freed, so it is removed
                // instead of stored.
                if (it.Current.Value.status_ == HegemonySlotTypes.HEGEMONY_SLOT_TYPE_NONE)
                {
                    hegemony_data.base_camp_.practice_pos_.Remove(it.Current.Key);
                }
                else
                {
                    hegemony_data.base_camp_.practice_pos_[it.Current.Key] = it.Current.Value;
                }


            }
        }
    }
}
