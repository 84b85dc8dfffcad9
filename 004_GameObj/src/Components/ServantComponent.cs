/*
 * Manages the player's servants through a ServantBag created in Init. It covers fight and assist
 * slot assignment with count limits from config, switch and summon cooldowns, remaining summon
 * counts per assist servant, and several checks that return numeric codes. Init must run before
 * the other members, because bag is null until then. Cooldowns store an absolute
 * UnityEngine.Time.time deadline, and -1 means ready.
 */
using GameObj.Configs;
using GameObj.Interfaces;
using CoreSystem.Basis;
using CoreSystem;
namespace GameObj.Components
{
    public partial class ServantComponent
    {
        ServantBag bag;
        /// <summary>
        /// Receives add and fate events from ApplyChanges. It is null after OnDestory, and
        /// ApplyChanges checks for null before each call.
        /// </summary>
        IServantOperationListenner listernner;
        public ServantComponent()
        {
        }

        /// <summary>
        /// Deadline in Time.time seconds. -1 is always in the past, so the cooldown reads as
        /// finished.
        /// </summary>
        float servantSwitchCdTick = -1;
        /// <summary>
        /// The default of 10 is replaced in Init by fight_out_cd_, and summonCD by assist_out_cd_.
        /// </summary>
        float switchCD = 10;

        float servantSummonCdTick = -1;
        float summonCD = 10;
        /// <summary>
        /// Remaining summon uses per assist servant guid.
        /// </summary>
        public Map<long, short> servantSummonedTimes = new Map<long, short>();

        /// <summary>
        /// Filled by ApplyChanges with the guid and class id of each servant that levelled up in
        /// the last change.
        /// </summary>
        public Map<long, short> levelup = new Map<long, short>();
        public Map<sbyte, ServantRune> FightServants
        {
            get { return bag.FightServants; }
        }
        public bool HasFightServant
        {
            get { return bag.HasFightServant; }
        }
        public ServantBag Bag
        {
            get { return bag; }
        }
        public void OnDestory()
        {
            listernner = null;
        }
        public void Init(ServantBagData bagData, IServantOperationListenner Listernner)
        {
            bag = new ServantBag(bagData);
            servantSwitchCdTick = -1;
            switchCD = ServantCfgHelper.Instance.servant_misc_cfg_.fight_out_cd_;
            summonCD = ServantCfgHelper.Instance.servant_misc_cfg_.assist_out_cd_;
            short skillcount = ServantCfgHelper.Instance.servant_misc_cfg_.assist_skill_max_play_;//最大触发次数
            Map<sbyte, ServantRune>.Enumerator iter = bag.Data.assist_servant_guid_.GetEnumerator();
            while (iter.MoveNext())
            {
				// Each servant already in an assist slot starts with the full
				// assist_skill_max_play_ count.
				servantSummonedTimes[iter.Current.Value.guid_]= skillcount;
            }
            listernner = Listernner;
        }

        public Map<sbyte, ServantRune> GetAssistServant()
        {
            return bag.Data.assist_servant_guid_;
        }

        /// <summary>
        /// False for an unknown guid, or when the fight slots already hold fight_out_count_
        /// servants for this level. With a limit of 2 and two slots filled, it returns false.
        /// </summary>
        public bool CheckServantCanFight(long guid, short level)
        {
            ServantItemData item = bag.Get(guid);
            if (item == null)
            {
                return false;
            }
            if (bag.Data.fight_servant_guid_.Count >= ServantCfgHelper.Instance.GetServantRuneLimit(level).fight_out_count_)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ignores an unknown guid or one already in a fight slot. Otherwise it marks the servant
        /// as Fight and writes it to pos, replacing any rune already stored there.
        /// </summary>
        public void SetFightServant(sbyte pos, long guid)
        {
            ServantItemData item = bag.Get(guid);
            if (item == null)
            {
                return;
            }
            Map<sbyte, ServantRune>.Enumerator iter = bag.Data.fight_servant_guid_.GetEnumerator();
            while (iter.MoveNext())
            {
                if (guid == iter.Current.Value.guid_)
                {
                    return;
                }
            }
            item.status_ = (sbyte)ServantStatus.Fight;
            ServantRune svt = new ServantRune();
            svt.guid_ = guid;
            bag.Data.fight_servant_guid_[pos] = svt;
        }

        /// <summary>
        /// True only when the guid is in a fight slot and also present in the bag.
        /// </summary>
        public bool CheckCancelFightServant(long guid)
        {
            Map<sbyte, ServantRune>.Enumerator iter = bag.Data.fight_servant_guid_.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.guid_ == guid)
                {
                    ServantItemData item = bag.Get(guid);
                    if (item == null)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }
        public void CancelFightServant(long guid)
        {
            Map<sbyte, ServantRune>.Enumerator iter = bag.Data.fight_servant_guid_.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.guid_ == guid)
                {
                    ServantItemData item = bag.Get(guid);
                    if (item == null)
                    {
                        return;
                    }
                    item.status_ = (sbyte)ServantStatus.normal;
                    // The method returns right after Remove, so the enumerator is never advanced
                    // after the map has changed.
                    bag.Data.fight_servant_guid_.Remove(iter.Current.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// Same rule as CheckServantCanFight, using the assist slots and assist_out_count_.
        /// </summary>
        public bool CheckServantCanAssist(long guid, short level)
        {
            ServantItemData item = bag.Get(guid);
            if (item == null)
            {
                return false;
            }
            if (bag.Data.assist_servant_guid_.Count >= ServantCfgHelper.Instance.GetServantRuneLimit(level).assist_out_count_)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as SetFightServant, but for the assist slots and the Assist status.
        /// </summary>
        public void SetAssistServant(sbyte pos, long guid)
        {
            ServantItemData item = bag.Get(guid);
            if (item == null)
            {
                return;
            }
            Map<sbyte, ServantRune>.Enumerator iter = bag.Data.assist_servant_guid_.GetEnumerator();
            while (iter.MoveNext())
            {
                if (guid == iter.Current.Value.guid_)
                {
                    return;
                }
            }
            item.status_ = (sbyte)ServantStatus.Assist;
            ServantRune svt = new ServantRune();
            svt.guid_ = guid;
            bag.Data.assist_servant_guid_[pos] = svt;
        }

        /// <summary>
        /// 添加侍从
        /// </summary>
        public bool Add(ServantItemData data)
        {
            // Capacity is checked here because ServantBag.Add does not check it.
            if (bag.IsFull)
            {
                return false;
            }
            return bag.Add(data);
        }

        /// <summary>
        /// Remaining seconds, or 0 once the deadline has passed. Started at time 100 with a 10 s
        /// cooldown, the deadline is 110, so at 104 it returns 6.
        /// </summary>
        public float GetSwitchCDTime()
        {
            float time = UnityEngine.Time.time;
            if (servantSwitchCdTick < time)
            {
                return 0;
            }
            return servantSwitchCdTick - time;
        }

        /// <summary>
        /// Sets the deadline to -1 so the cooldown ends at once.
        /// </summary>
        public void FlushSwitchCD()
        {
            servantSwitchCdTick = -1;
        }

        public bool CheckSwitchCD()
        {
            float time = UnityEngine.Time.time;
            return servantSwitchCdTick < time;
        }

        public void StartSwitchCD()
        {
            float time = UnityEngine.Time.time;
            servantSwitchCdTick = time + switchCD;
        }

        public bool CheckSummonCD()
        {
            float time = UnityEngine.Time.time;
            return servantSummonCdTick < time;
        }
        public void StartSummonCD()
        {
            float time = UnityEngine.Time.time;
            servantSummonCdTick = time + summonCD;
        }

        public float GetSummonCDTime()
        {
            float time = UnityEngine.Time.time;
            if (servantSummonCdTick < time)
            {
                return 0;
            }
            return servantSummonCdTick - time;
        }
        public void FlushSummonCD()
        {
            servantSummonCdTick = -1;
        }
        /// <summary>
        /// True while the assist servant still has summon uses left.
        /// </summary>
        public bool CheckSummonTimes(long id)
        {
            return servantSummonedTimes[id] > 0;
        }
		
		public short GetSummonTimes(long id)
        {
            return servantSummonedTimes[id];
        }

        public void DecreaseSummonTimes(long id)
        {
            servantSummonedTimes[id]--;
        }

        #region SkillManager
        public ServantItemData GetFightServant(long guid)
        {
            return bag.GetFightServant(guid);
        }
        public LearnedSkill GetLearnedSkill(ServantItemData item, int skillID)
        {
            LearnedSkill skill = null;
            item.learned_skills_.TryGetValue(skillID, out skill);
            return skill;
        }

        /// <summary>
        /// Only validates and changes nothing. It returns 3057 when the servant has not learned the
        /// skill, 3050 when config has no next level, and 0 otherwise.
        /// </summary>
        public short ServantSkillLevelUp(ServantItemData item, int skillid)
        {

            SkillCfgDataHelper skillCfg = SkillCfgHelper.Instance.Get(skillid);
            LearnedSkill skill = GetLearnedSkill(item, skillid);
            if (skill == null)
            {
                return 3057;
            }
            SkillLevelDataHelper nextLevel = skillCfg.GetLevelData(skill.skill_level_ + 1);
            if (nextLevel == null)
            {
                return 3050;
            }
            return 0;
        }
        #endregion
        public bool CheckServantTrain(ServantItemData item, AttrTypes type)
        {
            // The training cap is level times level_train_point_, so level 10 at 5 points per
            // level gives 50. The check is false once the stored points for this attribute reach
            // the cap, and true when the attribute has no entry.
            int MaxTrainValue = item.level_ * GlobalConstCfgHelper.Instance.level_train_point_;
            if (item.training_point_.ContainsKey((sbyte)type))
            {
                int value = item.training_point_[(sbyte)type];
                if (value >= MaxTrainValue)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks in order and returns the first failing code: 1806 if either servant is missing,
        /// 1815 if the target's status is non-zero, 1814 if the core's fabric_ is at least 2000.
        /// Returns 0 when all checks pass.
        /// </summary>
        public short CheckServantInheritance(long coreguid, long targetguid)
        {
            ServantItemData item1 = bag.Get(coreguid);
            ServantItemData item2 = bag.Get(targetguid);
            if (item1 == null || item2 == null)
            {
                return 1806;
            }
            if (item2.status_ != 0)
            {
                return 1815;
            }
            if (item1.fabric_ >=2000)
            {
                return 1814;
            }
            return 0;
        }

        public Map<short, int> GetServantCovenant()
        {
            return Bag.Data.covenant_;
        }

        /// <summary>
        /// Stores the servant's class id, not its guid, at pos. An unknown guid leaves the column
        /// unchanged.
        /// </summary>
        public void SetSeekHeroColum(short pos, long guid)
        {
            ServantItemData item = bag.Get(guid);
            if (item == null)
            {
                return;
            }
            Bag.Data.seek_hero_column_[pos] = item.class_id_;
        }
    }
}
