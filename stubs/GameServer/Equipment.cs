// Stand-in game server: a role's equipment, made with its attributes from config, worn by servants, strengthened, starred up, fused and split, at the costs and with the results the config tables give.
using System;
using System.Collections.Generic;
using GameCommon.Serialize;
using GameData.NetMsgDef;
using GameObj.Assistant;
using GameObj.Configs;

namespace GameServer
{
    /// <summary>
    /// An equipment item keeps its strengthen level, star, quality and fusion exp in its extra
    /// attributes (ExtraAttr), its attribute values in attrs_ and its star bonuses in rate_attrs_.
    /// The formulas are the client's own: its config helpers are fed from the same files, so that
    /// ItemFactory and CalcFunctionHelper compute here what the windows preview.
    /// </summary>
    public static class Equipment
    {
        static readonly Random random = new Random();
        static bool fed;

        /// <summary>
        /// The extra attribute the client's mystery shop reads as an item's soul equip type
        /// (ExAttrType.EX_ATTR_EQUIP_SOUL_EQUIP_TYPE): 1 to 3 for the split rule's qualities 0 to 2.
        /// </summary>
        const sbyte SoulEquipType = 4;

        public static void Register(Store store)
        {
            OnGrowth("WearEquip", "ChangeEquipRsp", new object[] { (short)ErrorNoDefs.RET_EQUIP_NOT_EXIST }, Wear);
            OnGrowth("EquipStrengthen", "EquipStrengthenRsp", new object[] { (short)0, (short)ErrorNoDefs.RET_EQUIP_NOT_EXIST }, Strengthen);
            OnGrowth("EquipUpStar", "EquipUpStarRsp", new object[] { (short)ErrorNoDefs.RSP_EQUIP_NOT_EXIST }, StarUp);
            OnGrowth("EquipMix", "EquipMixRsp", new object[] { (short)ErrorNoDefs.RSP_EQUIP_NOT_EXIST }, Mix);
            GameSide.OnRpc("SplitEquip", Split);
        }

        /// <summary>
        /// The client's GlobalConstCfg, EquipCfg, EquipStarUpCfg and ItemCfg helpers, read from the
        /// files the client loads. ItemCfgHelper.Prepare would also parse each item's use scripts,
        /// which need the game's condition pool; equipment needs only the join of each item row
        /// to its equip row, which is made here as Prepare makes it.
        /// </summary>
        static void Feed()
        {
            if (fed)
                return;
            fed = true;
            Configs.Read(GlobalConstCfgHelper.Instance, "GlobalConstCfg");
            Configs.Read(EquipCfgHelper.Instance, "EquipCfg");
            Configs.Read(EquipStarUpCfgHelper.Instance, "EquipStarUpCfg");
            foreach (KeyValuePair<int, ItemCfgData> row in Configs.Get<ItemCfg>("ItemCfg").item_datas_)
            {
                ItemCfgDataHelper item = new ItemCfgDataHelper(row.Value);
                item.equipData = EquipCfgHelper.Instance.Get(row.Key);
                ItemCfgHelper.Instance.itemDatas[row.Key] = item;
            }
        }

        /// <summary>
        /// A new piece of the given item's class, as ItemFactory makes it: at the quality it is
        /// given with (its QUALITY extra attribute, as a gift hands it out), else the class's default.
        /// </summary>
        public static ItemDataBase Make(Store store, ItemDataBase given)
        {
            Feed();
            EquipCfgData cfg = EquipCfgHelper.Instance.Get(given.class_id_);
            sbyte quality = cfg == null ? (sbyte)0 : cfg.default_quality_;
            foreach (ItemExtraAttrChangeInfo attr in given.extra_attrs_)
            {
                if (attr.attr_type_ == (sbyte)ExtraAttr.QUALITY)
                    quality = (sbyte)attr.val_;
            }
            ItemDataBase item = ItemFactory.CreateEquip(given.class_id_, quality);
            if (item == null)
            {
                item = new ItemDataBase(given);
                item.count_ = 1;
            }
            item.guid_ = store.NewId();
            return item;
        }

        /// <summary>
        /// Featured equipment of the split: two classes drawn from SplitDoublePoolData, which
        /// split for twice the soul.
        /// </summary>
        public static void DrawDoubleSplit(FullPlayerInfo info)
        {
            List<int> pool = new List<int>(Configs.Get<SplitDoubleRewardPoolData>("SplitDoublePoolData").double_rewrad_pool_.Keys);
            info.split_data_.equip_id1_ = pool.Count > 0 ? pool[random.Next(pool.Count)] : 0;
            pool.Remove(info.split_data_.equip_id1_);
            info.split_data_.equip_id2_ = pool.Count > 0 ? pool[random.Next(pool.Count)] : 0;
        }

        static short Ex(ItemDataBase item, ExtraAttr kind)
        {
            return CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)kind, item);
        }

        static void SetEx(ItemDataBase item, ExtraAttr kind, int value)
        {
            foreach (ItemExtraAttrChangeInfo attr in item.extra_attrs_)
            {
                if (attr.attr_type_ == (sbyte)kind)
                {
                    attr.val_ = (short)value;
                    return;
                }
            }
            ItemExtraAttrChangeInfo added = new ItemExtraAttrChangeInfo();
            added.attr_type_ = (sbyte)kind;
            added.val_ = (short)value;
            item.extra_attrs_.Add(added);
        }

        /// <summary>
        /// The item's values after a change of level, star or quality: each base attribute as
        /// CalcFunctionHelper.EquipAttrValue gives the first, and the quality's extra attributes
        /// (one for blue, two for purple, as ItemFactory gives them) at the star's bonus.
        /// </summary>
        static void Recompute(ItemDataBase item)
        {
            EquipCfgData cfg = EquipCfgHelper.Instance.Get(item.class_id_);
            short quality = Ex(item, ExtraAttr.QUALITY), star = Ex(item, ExtraAttr.EQUIP_STAR), level = Ex(item, ExtraAttr.EQUIP_STRENGTHEN);
            double ratio = CalcFunctionHelper.TurnQuality((sbyte)quality) + cfg.add_quality_;
            item.attrs_.Clear();
            for (sbyte i = 0; i < cfg.attrs_.Count; ++i)
            {
                int val = (int)(ratio * (cfg.attrs_[i] + star * cfg.rate_attrs_starup_[i] + level * cfg.rate_attrs_strengthen_[i]));
                if (cfg.attrs_[i] > 0 && val > 0)
                {
                    ItemAttrChangeInfo attr = new ItemAttrChangeInfo();
                    attr.attr_type_ = i;
                    attr.val_ = val;
                    item.attrs_.Add(attr);
                }
            }
            item.rate_attrs_.Clear();
            EquipStarUpData bonus = EquipStarUpCfgHelper.Instance.Get(star);
            sbyte[] types = { cfg.additional_attr1_type_, cfg.additional_attr2_type_ };
            int count = quality == (short)EquipQulityColors.BLUE ? 1 : quality == (short)EquipQulityColors.PURPLE ? 2 : 0;
            for (int i = 0; bonus != null && i < count; ++i)
            {
                ItemExtraAttrChangeInfo rate = new ItemExtraAttrChangeInfo();
                rate.attr_type_ = types[i];
                rate.val_ = bonus.add_exter_attr;
                item.rate_attrs_.Add(rate);
            }
        }

        /// <summary>
        /// The piece that a call's first argument names, with its equip row; null if the role does
        /// not hold it or it has no row.
        /// </summary>
        static ItemDataBase Piece(Role role, object[] args, out long guid, out ServantItemData owner, out EquipCfgData cfg)
        {
            Feed();
            guid = Convert.ToInt64(args[0]);
            ItemDataBase item = Find(role, guid, out owner);
            cfg = item == null ? null : EquipCfgHelper.Instance.Get(item.class_id_);
            return cfg == null ? null : item;
        }

        /// <summary>
        /// The role's piece with this guid, in the equipment bag (owner null) or worn by a servant.
        /// </summary>
        static ItemDataBase Find(Role role, long guid, out ServantItemData owner)
        {
            owner = null;
            ItemDataBase item;
            if (Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK).items_.TryGetValue(guid, out item))
                return item;
            foreach (ServantItemData servant in role.Info.servant_bag_data_.items_)
            {
                foreach (ItemDataBase worn in servant.equips_.Values)
                {
                    if (worn.guid_ == guid)
                    {
                        owner = servant;
                        return worn;
                    }
                }
            }
            return null;
        }

        static ServantItemData Servant(Role role, long guid)
        {
            return role.Info.servant_bag_data_.items_.Find(s => s.guid_ == guid);
        }

        /// <summary>
        /// Tells the client the piece's new values, where it lies.
        /// </summary>
        static void Changed(Link link, Role role, ItemDataBase item, ServantItemData owner, DataChangeReasons reason)
        {
            if (owner != null)
                Servants.Send(link, role, reason, owner);
            else
                Goods.SendItems(link, role, reason, Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK), item);
        }

        /// <summary>
        /// Takes pieces out of the equipment bag and tells the client (a count of 0 is gone).
        /// </summary>
        static void Remove(Link link, Role role, List<ItemDataBase> items, DataChangeReasons reason)
        {
            BagBlockData block = Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK);
            List<ItemDataBase> gone = new List<ItemDataBase>();
            foreach (ItemDataBase item in items)
            {
                block.items_.Remove(item.guid_);
                ItemDataBase copy = new ItemDataBase(item);
                copy.count_ = 0;
                gone.Add(copy);
            }
            if (gone.Count > 0)
                Goods.SendItems(link, role, reason, block, gone.ToArray());
        }

        /// <summary>
        /// The bag pieces that these guids name, each once; null if one is not in the bag.
        /// </summary>
        static List<ItemDataBase> BagPieces(Role role, IEnumerable<object> guids, ItemDataBase except)
        {
            BagBlockData block = Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK);
            List<ItemDataBase> pieces = new List<ItemDataBase>();
            foreach (object arg in guids)
            {
                long guid = Convert.ToInt64(arg);
                if (guid == 0)
                    continue;
                ItemDataBase piece;
                if (!block.items_.TryGetValue(guid, out piece) || piece == except)
                    return null;
                if (!pieces.Contains(piece))
                    pieces.Add(piece);
            }
            return pieces;
        }

        /// <summary>
        /// A change of one piece, which the call's first argument names: checks it, makes it and
        /// returns the reply's values after the piece's guid.
        /// </summary>
        delegate object[] Growth(Link link, Role role, ItemDataBase item, ServantItemData owner, EquipCfgData cfg, object[] args);

        /// <summary>
        /// Answers funcName by rspName(guid, values...): the growth's values, or notHeld where the
        /// role does not hold the piece or it has no equip row.
        /// </summary>
        static void OnGrowth(string funcName, string rspName, object[] notHeld, Growth growth)
        {
            GameSide.OnRpc(funcName, (link, role, args) =>
            {
                long guid;
                ServantItemData owner;
                EquipCfgData cfg;
                ItemDataBase item = Piece(role, args, out guid, out owner, out cfg);
                object[] values = item == null ? notHeld : growth(link, role, item, owner, cfg, args);
                Console.WriteLine(funcName + " " + guid + ": " + string.Join(", ", values));
                object[] reply = new object[values.Length + 1];
                reply[0] = guid;
                values.CopyTo(reply, 1);
                GameSide.SendRpc(link, rspName, reply);
            });
        }

        /// <summary>
        /// WearEquip(equipGuid, ownerGuid, servantGuid), as BackPackWindow raises it: the piece goes
        /// to its slot (EquipCfg equip_pos_) on the servant, from the bag or from another servant;
        /// what the slot held goes back to the bag. Answers ChangeEquipRsp(equipGuid, code).
        /// </summary>
        static object[] Wear(Link link, Role role, ItemDataBase item, ServantItemData from, EquipCfgData cfg, object[] args)
        {
            ServantItemData target = args.Length > 2 ? Servant(role, Convert.ToInt64(args[2])) : null;
            if (target == null)
                return new object[] { (short)ErrorNoDefs.RET_SERVANT_NOT_EXIST };
            if (from == target)
                return new object[] { (short)0 };
            BagBlockData block = Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK);
            List<ItemDataBase> bagChanges = new List<ItemDataBase>();
            ItemDataBase old;
            if (target.equips_.TryGetValue(cfg.equip_pos_, out old))
            {
                old.owner_guid_ = 0;
                block.items_[old.guid_] = old;
                bagChanges.Add(old);
            }
            if (from == null)
            {
                block.items_.Remove(item.guid_);
                ItemDataBase gone = new ItemDataBase(item);
                gone.count_ = 0;
                bagChanges.Add(gone);
            }
            else
                from.equips_.Remove(cfg.equip_pos_);
            item.owner_guid_ = target.guid_;
            target.equips_[cfg.equip_pos_] = item;
            if (bagChanges.Count > 0)
                Goods.SendItems(link, role, DataChangeReasons.EQUIP_OP, block, bagChanges.ToArray());
            if (from != null)
                Servants.Send(link, role, DataChangeReasons.EQUIP_OP, from, target);
            else
                Servants.Send(link, role, DataChangeReasons.EQUIP_OP, target);
            return new object[] { (short)0 };
        }

        /// <summary>
        /// EquipStrengthen(equipGuid, ownerGuid): below the role's level times
        /// strengthen_level_ratio, for the silver EquipStrengthenTemplate shows, the level rises by
        /// a number drawn between the VIP level's delta_equip_enhance_level_min_ and _max_ (more
        /// than one is a critical strengthen). Answers EquipStrengthenRsp(equipGuid, levels, code).
        /// </summary>
        static object[] Strengthen(Link link, Role role, ItemDataBase item, ServantItemData owner, EquipCfgData cfg, object[] args)
        {
            short level = Ex(item, ExtraAttr.EQUIP_STRENGTHEN);
            int limit = role.Info.level_ * GlobalConstCfgHelper.Instance.strengthen_level_ratio;
            double scale = Math.Pow(2, (cfg.add_quality_ + CalcFunctionHelper.TurnQuality((sbyte)Ex(item, ExtraAttr.QUALITY))
                - CalcFunctionHelper.TurnQuality((sbyte)EquipQulityColors.BLUE)) / 0.2);
            int cost = (int)(cfg.strengthen_cost_ratio_ * Math.Pow(level + 1, 2) * scale);
            if (level >= limit)
                return new object[] { (short)0, (short)ErrorNoDefs.RET_EQUIP_GROW_LEV_LIMIT };
            if (!Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, cost))
                return new object[] { (short)0, (short)ErrorNoDefs.RET_EQUIP_GROW_SILVER_INSUFFICIENT };
            VipLevelUpCfgData vip;
            int min = 1, max = 1;
            if (Configs.Get<VipLevelUpCfg>("VipLevelUpCfg").data_.TryGetValue(role.Info.vip_level_, out vip))
            {
                min = Math.Max(1, (int)vip.delta_equip_enhance_level_min_);
                max = Math.Max(min, (int)vip.delta_equip_enhance_level_max_);
            }
            short gained = (short)Math.Min(random.Next(min, max + 1), limit - level);
            SetEx(item, ExtraAttr.EQUIP_STRENGTHEN, level + gained);
            Recompute(item);
            Changed(link, role, item, owner, DataChangeReasons.EQUIP_STRENGTHEN);
            Console.WriteLine("Strengthened from level " + level + " for " + cost + " silver");
            return new object[] { gained, (short)0 };
        }

        /// <summary>
        /// EquipUpStar(equipGuid, ownerGuid, [material guids]): a blue or purple piece below its
        /// star limit (upstar_limit_blue, _purple) rises one star for the EquipStarUpCfg row of its
        /// star: expend_money silver, expend_item_num of star_up_item_id_, and expend_equip_num bag
        /// pieces of its class at the row's quality (its own default quality at least). Answers
        /// EquipUpStarRsp(equipGuid, code).
        /// </summary>
        static object[] StarUp(Link link, Role role, ItemDataBase item, ServantItemData owner, EquipCfgData cfg, object[] args)
        {
            short star = Ex(item, ExtraAttr.EQUIP_STAR);
            int maxStar = CalcFunctionHelper.Instance.GetMaxStar(Ex(item, ExtraAttr.QUALITY));
            EquipStarUpData row = EquipStarUpCfgHelper.Instance.Get(star);
            List<ItemDataBase> materials = BagPieces(role, args.Length > 2 ? (IEnumerable<object>)args[2] : new object[0], item);
            int stoneId = GlobalConstCfgHelper.Instance.star_up_item_id_;
            ErrorNoDefs code = ErrorNoDefs.NULL;
            if (maxStar == 0)
                code = ErrorNoDefs.RSP_EQUIP_CANT_ADD_STAR;
            else if (star >= maxStar)
                code = ErrorNoDefs.RSP_EQUIP_PROMOTE_LEVEL_NOT_ENOUGH;
            else if (row == null)
                code = ErrorNoDefs.RET_EQUIP_GROW_STARUP_CFG_ERROR;
            else if (materials == null || materials.Exists(m => m.class_id_ != item.class_id_
                || Ex(m, ExtraAttr.QUALITY) != Math.Max(cfg.default_quality_, row.expend_equip_quality)))
                code = ErrorNoDefs.RSP_CANT_EQUIP_DIFFRENT_TYPE;
            else if (materials.Count < row.expend_equip_num)
                code = ErrorNoDefs.RSP_LACK_ITEM_TO_SEVANT_MGT;
            else if (Goods.Count(role, stoneId) < row.expend_item_num)
                code = ErrorNoDefs.RSP_NOT_ENOUGH_TOOL;
            else if (!Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, row.expend_money))
                code = ErrorNoDefs.RSP_EQUIP_NOT_ENOUGH_MONEY;
            else
            {
                Goods.TakeItem(link, role, stoneId, row.expend_item_num, DataChangeReasons.EQUIP_UPSTAR);
                Remove(link, role, materials.GetRange(0, row.expend_equip_num), DataChangeReasons.EQUIP_UPSTAR);
                SetEx(item, ExtraAttr.EQUIP_STAR, star + 1);
                Recompute(item);
                Changed(link, role, item, owner, DataChangeReasons.EQUIP_UPSTAR);
            }
            return new object[] { (short)code };
        }

        /// <summary>
        /// EquipMix(equipGuid, ownerGuid, guid1 .. guid5; 0 for an empty slot): the bag pieces of
        /// the same slot go into the piece, each for the mix exp of its quality
        /// (GlobalConstCfgHelper.GetEquipMixExp); while the exp reaches that of the next quality,
        /// the piece rises to it. A quality with no exp above it is the highest. Answers
        /// EquipMixRsp(equipGuid, code).
        /// </summary>
        static object[] Mix(Link link, Role role, ItemDataBase item, ServantItemData owner, EquipCfgData cfg, object[] args)
        {
            GlobalConstCfgHelper exps = GlobalConstCfgHelper.Instance;
            short quality = Ex(item, ExtraAttr.QUALITY);
            List<ItemDataBase> materials = BagPieces(role, new ArraySegment<object>(args, 2, Math.Max(args.Length - 2, 0)), item);
            if (exps.GetEquipMixExp((short)(quality + 1)) <= 0)
                return new object[] { (short)ErrorNoDefs.RSP_ALREADY_MAX_LEVEL };
            if (materials == null || materials.Count == 0)
                return new object[] { (short)ErrorNoDefs.RSP_INTERGRATION_ITEM_NOT_EXIST };
            if (materials.Exists(m => EquipCfgHelper.Instance.Get(m.class_id_) == null || EquipCfgHelper.Instance.Get(m.class_id_).equip_pos_ != cfg.equip_pos_))
                return new object[] { (short)ErrorNoDefs.RET_EQUIP_GROW_MIX_POS_DIFF };
            int exp = Ex(item, ExtraAttr.MIX_EXP);
            foreach (ItemDataBase m in materials)
                exp += exps.GetEquipMixExp(Ex(m, ExtraAttr.QUALITY));
            int need;
            while ((need = exps.GetEquipMixExp((short)(quality + 1))) > 0 && exp >= need)
            {
                exp -= need;
                quality++;
            }
            Remove(link, role, materials, DataChangeReasons.EQUIP_MIX);
            SetEx(item, ExtraAttr.QUALITY, quality);
            SetEx(item, ExtraAttr.MIX_EXP, exp);
            Recompute(item);
            Changed(link, role, item, owner, DataChangeReasons.EQUIP_MIX);
            Console.WriteLine("Mixed " + materials.Count + " pieces: quality " + quality + ", exp " + exp);
            return new object[] { (short)0 };
        }

        /// <summary>
        /// SplitEquip([guids]): bag pieces of a soul equip type split into soul, the SplitRuleCfg
        /// row of type 2 at quality (type - 1) each, twice that for the two featured classes; a
        /// new featured pair is drawn (MsgMiscSendDoubleSplitInfoMsgGC). Answers
        /// EquipSplitRsp(code, 1 if a featured piece doubled).
        /// </summary>
        static void Split(Link link, Role role, object[] args)
        {
            Feed();
            List<ItemDataBase> pieces = BagPieces(role, args.Length > 0 ? (IEnumerable<object>)args[0] : new object[0], null);
            SplitItemData featured = role.Info.split_data_;
            short code = 0;
            int soul = 0;
            sbyte doubled = 0;
            if (pieces == null || pieces.Count == 0)
                code = (short)ErrorNoDefs.RET_EQUIP_NOT_EXIST;
            foreach (ItemDataBase piece in pieces ?? new List<ItemDataBase>())
            {
                SplitReward rule = Configs.Get<SplitRuleData>("SplitRuleCfg").double_reward_.split_reward_list_
                    .Find(r => r.type_ == 2 && r.quality_ == Ex(piece, (ExtraAttr)SoulEquipType) - 1);
                if (rule == null)
                    code = (short)ErrorNoDefs.RET_EQUIP_RELATED_DECOMPOSE_LIMIT;
                else if (piece.class_id_ == featured.equip_id1_ || piece.class_id_ == featured.equip_id2_)
                {
                    soul += rule.soul_ * 2;
                    doubled = 1;
                }
                else
                    soul += rule.soul_;
            }
            if (code == 0)
            {
                Remove(link, role, pieces, DataChangeReasons.EQUIP_SPLIT);
                Goods.Earn(link, role, SelfLookingDataTypes.SOUL_UPDATE, soul);
                DrawDoubleSplit(role.Info);
                MsgMiscSendDoubleSplitInfoMsgGC info = new MsgMiscSendDoubleSplitInfoMsgGC();
                info.body_.double_split_data_ = featured;
                link.Send(info);
            }
            Console.WriteLine("SplitEquip of " + (pieces == null ? 0 : pieces.Count) + " pieces: " + soul + " soul, " + code);
            GameSide.SendRpc(link, "EquipSplitRsp", code, code == 0 ? doubled : (sbyte)0);
        }
    }
}
