// Stand-in game server's talents: levelling a talent with spare talents and silver (MsgMiscTalentLevelUpInfo, answered by TalentLevelUpRsp) and setting a talent on a servant (ReplaceTalent).
using System;
using System.Collections.Generic;
using GameData.NetMsgDef;

namespace GameServer
{
    public static class Talents
    {
        static readonly Random random = new Random();

        public static void Register(Store store)
        {
            Program.On<MsgMiscTalentLevelUpInfo>(MsgMiscTalentLevelUpInfo.opCode, (link, msg) =>
            {
                Role role = link.Session == null ? null : link.Session.Role;
                if (role == null || role.Info.id_ != msg.body_.player_id_)
                    return;
                int code = LevelUp(link, role, msg.body_.talent_, msg.body_.need_talents_);
                Console.WriteLine("Talent " + msg.body_.talent_.guid_ + " level-up by role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, "TalentLevelUpRsp", code);
            });

            // ReplaceTalent(owner, talent guid, servant guid, slot): the talent goes to the servant's
            // slot, the one there before back to the bag.
            GameSide.OnRpc("ReplaceTalent", (link, role, args) =>
            {
                int code = Replace(link, role, Convert.ToInt64(args[0]), Convert.ToInt64(args[1]), Convert.ToInt64(args[2]), Convert.ToSByte(args[3]));
                Console.WriteLine("ReplaceTalent " + args[1] + " on servant " + args[2] + " by role " + role.Info.id_ + ": " + code);
            });
        }

        static TalentCfg Cfg()
        {
            return Configs.Get<TalentCfg>("TalentCfg");
        }

        static BagBlockData Bag(Role role)
        {
            return Goods.Block(role, (sbyte)BlockType.TALENT_BLOCK);
        }

        /// <summary>
        /// The talent the mark names: in the bag (owner 0) or learned by the owner servant.
        /// </summary>
        static ItemDataBase Find(Role role, TalentMark mark, out ServantItemData owner)
        {
            owner = null;
            ItemDataBase talent;
            if (mark.owner_ == 0)
                return Bag(role).items_.TryGetValue(mark.guid_, out talent) ? talent : null;
            owner = role.Info.servant_bag_data_.items_.Find(s => s.guid_ == mark.owner_);
            if (owner == null)
                return null;
            foreach (ItemDataBase learned in owner.talents_.learned_talents_.Values)
            {
                if (learned.guid_ == mark.guid_)
                    return learned;
            }
            return null;
        }

        static short Level(ItemDataBase talent)
        {
            ItemExtraAttrChangeInfo attr = talent.extra_attrs_.Find(a => a.attr_type_ == (sbyte)ExtraAttr.EAT_LEVEL);
            return attr == null ? (short)1 : attr.val_;
        }

        static void SetLevel(ItemDataBase talent, short level)
        {
            ItemExtraAttrChangeInfo attr = talent.extra_attrs_.Find(a => a.attr_type_ == (sbyte)ExtraAttr.EAT_LEVEL);
            if (attr == null)
            {
                attr = new ItemExtraAttrChangeInfo();
                attr.attr_type_ = (sbyte)ExtraAttr.EAT_LEVEL;
                talent.extra_attrs_.Add(attr);
            }
            attr.val_ = level;
        }

        /// <summary>
        /// As the client's TalentLevelUpWindow reckons it: silver money_base_ * level^2 * the
        /// quality's coefficient; each spare talent (in the bag, not the one levelled) adds
        /// (its coefficient / the talent's)^1.5 * its level^2 / (2 * level^0.75) to the chance,
        /// which rate_limit_ caps. The spares are used up either way; the talent gains a level
        /// on success, up to level_up_limit_.
        /// </summary>
        static int LevelUp(Link link, Role role, TalentMark mark, List<TalentMark> spares)
        {
            TalentCfg cfg = Cfg();
            ServantItemData owner;
            ItemDataBase talent = Find(role, mark, out owner);
            TalentCfgData row;
            if (talent == null || spares.Count == 0)
                return (int)ErrorNoDefs.RET_TALENT_NO_EXIT;
            if (!cfg.talent_.TryGetValue(talent.class_id_, out row))
                return (int)ErrorNoDefs.RET_TALENT_NO_CONFIG;
            short level = Level(talent);
            if (level >= cfg.talent_level_up_cfg.level_up_limit_)
                return (int)ErrorNoDefs.RET_TALENT_LEVEL_UP_LIMITED;

            BagBlockData bag = Bag(role);
            double coef = cfg.talent_level_up_cfg.quality_coefficient_[row.quality_];
            double rate = 0;
            List<ItemDataBase> used = new List<ItemDataBase>();
            foreach (TalentMark spare in spares)
            {
                ItemDataBase item;
                TalentCfgData spareRow;
                if (spare.owner_ != 0 || spare.guid_ == talent.guid_ || !bag.items_.TryGetValue(spare.guid_, out item) || used.Contains(item)
                    || !cfg.talent_.TryGetValue(item.class_id_, out spareRow))
                    return (int)ErrorNoDefs.RET_TALENT_EXPEND_AMOUNT_ERROR;
                rate += Math.Pow(cfg.talent_level_up_cfg.quality_coefficient_[spareRow.quality_] / coef, 1.5) * Math.Pow(Level(item), 2.0) / (Math.Pow(level, 0.75) * 2);
                used.Add(item);
            }
            long silver = (long)(cfg.talent_level_up_cfg.money_base_ * Math.Pow(level, 2.0) * coef + 0.5);
            if (!Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver))
                return (int)ErrorNoDefs.RSP_NOT_ENOUGH_MONEY;

            foreach (ItemDataBase item in used)
            {
                bag.items_.Remove(item.guid_);
                item.count_ = 0;
            }
            bool success = random.NextDouble() < Math.Min(rate, cfg.talent_level_up_cfg.rate_limit_);
            if (success)
                SetLevel(talent, (short)(level + 1));
            if (success && owner != null)
                Servants.Send(link, role, DataChangeReasons.TALENT_OP, owner);
            else if (success)
                used.Add(talent);
            Goods.SendItems(link, role, DataChangeReasons.TALENT_OP, bag, used.ToArray());
            return success ? 0 : (int)ErrorNoDefs.RSP_TALENT_UPGRADE_FAILED;
        }

        /// <summary>
        /// Sets a talent of the bag or of a servant into the slot of a servant that has not learned
        /// one of its class elsewhere; the talent in that slot goes back to the bag.
        /// </summary>
        static int Replace(Link link, Role role, long ownerGuid, long talentGuid, long targetGuid, sbyte pos)
        {
            TalentMark mark = new TalentMark();
            mark.owner_ = ownerGuid;
            mark.guid_ = talentGuid;
            ServantItemData owner;
            ItemDataBase talent = Find(role, mark, out owner);
            ServantItemData target = role.Info.servant_bag_data_.items_.Find(s => s.guid_ == targetGuid);
            if (talent == null)
                return (int)ErrorNoDefs.RET_TALENT_NO_EXIT;
            if (target == null)
                return (int)ErrorNoDefs.RET_SERVANT_NOT_EXIST;
            foreach (KeyValuePair<sbyte, ItemDataBase> learned in target.talents_.learned_talents_)
            {
                if (learned.Key != pos && learned.Value.class_id_ == talent.class_id_)
                    return (int)ErrorNoDefs.RET_SERVANT_HAS_TALENT;
            }

            BagBlockData bag = Bag(role);
            List<ItemDataBase> bagChanges = new List<ItemDataBase>();
            if (owner == null)
            {
                bag.items_.Remove(talent.guid_);
                bagChanges.Add(new ItemDataBase(talent) { count_ = 0 });
            }
            else
            {
                foreach (KeyValuePair<sbyte, ItemDataBase> learned in owner.talents_.learned_talents_)
                {
                    if (learned.Value.guid_ == talent.guid_)
                    {
                        owner.talents_.learned_talents_.Remove(learned.Key);
                        break;
                    }
                }
            }
            ItemDataBase before;
            if (target.talents_.learned_talents_.TryGetValue(pos, out before))
            {
                before.owner_guid_ = 0;
                bag.items_[before.guid_] = before;
                bagChanges.Add(before);
            }
            talent.owner_guid_ = target.guid_;
            target.talents_.learned_talents_[pos] = talent;
            if (bagChanges.Count > 0)
                Goods.SendItems(link, role, DataChangeReasons.TALENT_OP, bag, bagChanges.ToArray());
            if (owner != null && owner != target)
                Servants.Send(link, role, DataChangeReasons.TALENT_OP, owner, target);
            else
                Servants.Send(link, role, DataChangeReasons.TALENT_OP, target);
            return 0;
        }
    }
}
