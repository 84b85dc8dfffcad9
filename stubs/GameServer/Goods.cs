// Stand-in game server: a role's goods (currencies, exp and level, bag items) and the messages that tell the client of their changes.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;

namespace GameServer
{
    public static class Goods
    {
        /// <summary>
        /// The role's amount of a value that MsgMiscUpdatePlayerSelfLookingAllDataGC carries.
        /// </summary>
        public static long Get(FullPlayerInfo p, SelfLookingDataTypes kind)
        {
            switch (kind)
            {
                case SelfLookingDataTypes.GOLD_UPDATE: return p.gold_money_;
                case SelfLookingDataTypes.SILVER_UPDATE: return p.silver_money_;
                case SelfLookingDataTypes.SOUL_UPDATE: return p.soul_num_;
                case SelfLookingDataTypes.WAKAN_UPDATE: return p.wakan_num_;
                case SelfLookingDataTypes.EXP_UPDATE: return p.exp_;
                case SelfLookingDataTypes.VIP_EXP_UPDATE: return p.vip_exp_;
                case SelfLookingDataTypes.LEVEL_UPDATE: return p.level_;
                case SelfLookingDataTypes.VIP_LEVEL_UPDATE: return p.vip_level_;
                case SelfLookingDataTypes.POWER_UPDATE: return p.power_;
                case SelfLookingDataTypes.ENERGY_UPDATE: return p.energy_;
                default: throw new ArgumentException("Not a kept value: " + kind);
            }
        }

        static void Set(FullPlayerInfo p, SelfLookingDataTypes kind, long value)
        {
            switch (kind)
            {
                case SelfLookingDataTypes.GOLD_UPDATE: p.gold_money_ = value; break;
                case SelfLookingDataTypes.SILVER_UPDATE: p.silver_money_ = value; break;
                case SelfLookingDataTypes.SOUL_UPDATE: p.soul_num_ = value; break;
                case SelfLookingDataTypes.WAKAN_UPDATE: p.wakan_num_ = value; break;
                case SelfLookingDataTypes.EXP_UPDATE: p.exp_ = value; break;
                case SelfLookingDataTypes.VIP_EXP_UPDATE: p.vip_exp_ = value; break;
                case SelfLookingDataTypes.LEVEL_UPDATE: p.level_ = (short)value; break;
                case SelfLookingDataTypes.VIP_LEVEL_UPDATE: p.vip_level_ = (short)value; break;
                case SelfLookingDataTypes.POWER_UPDATE: p.power_ = (short)value; break;
                case SelfLookingDataTypes.ENERGY_UPDATE: p.energy_ = (short)value; break;
                default: throw new ArgumentException("Not a kept value: " + kind);
            }
        }

        /// <summary>
        /// The client reads level, VIP level, power and energy from the short map, the rest from
        /// the long one.
        /// </summary>
        static bool IsShort(SelfLookingDataTypes kind)
        {
            return kind == SelfLookingDataTypes.LEVEL_UPDATE || kind == SelfLookingDataTypes.VIP_LEVEL_UPDATE
                || kind == SelfLookingDataTypes.POWER_UPDATE || kind == SelfLookingDataTypes.ENERGY_UPDATE;
        }

        /// <summary>
        /// Sends the client the role's current values of these kinds; with no link (a role being
        /// made) the role's info carries them.
        /// </summary>
        public static void Show(Link link, Role role, params SelfLookingDataTypes[] kinds)
        {
            if (link == null)
                return;
            MsgMiscUpdatePlayerSelfLookingAllDataGC msg = new MsgMiscUpdatePlayerSelfLookingAllDataGC();
            foreach (SelfLookingDataTypes kind in kinds)
            {
                if (IsShort(kind))
                    msg.body_.short_data_[(sbyte)kind] = (short)Get(role.Info, kind);
                else
                    msg.body_.long_data_[(sbyte)kind] = Get(role.Info, kind);
            }
            link.Send(msg);
        }

        /// <summary>
        /// Takes the amount if the role holds it and tells the client; false, with nothing taken,
        /// if it does not.
        /// </summary>
        public static bool Pay(Link link, Role role, SelfLookingDataTypes kind, long amount)
        {
            long have = Get(role.Info, kind);
            if (amount < 0 || have < amount)
                return false;
            Set(role.Info, kind, have - amount);
            Show(link, role, kind);
            return true;
        }

        /// <summary>
        /// Adds the amount and tells the client. Exp goes through AddExp, so that it levels up.
        /// </summary>
        public static void Earn(Link link, Role role, SelfLookingDataTypes kind, long amount)
        {
            if (kind == SelfLookingDataTypes.EXP_UPDATE)
            {
                AddExp(link, role, amount);
                return;
            }
            Set(role.Info, kind, Get(role.Info, kind) + amount);
            Show(link, role, kind);
        }

        /// <summary>
        /// Raised after exp has raised a role's level, for what waits on levels (tasks).
        /// </summary>
        public static event Action<Link, Role> LevelUp;

        /// <summary>
        /// The LevelExpr row of a level names the exp that level needs for the next; exp past it
        /// raises the level while the table has a row for the next level. Returns the levels gained.
        /// </summary>
        public static int AddExp(Link link, Role role, long exp)
        {
            FullPlayerInfo p = role.Info;
            Map<short, LevelExpCfgData> levels = Configs.Get<LevelExpCfg>("LevelExpr").data_;
            p.exp_ += exp;
            int gained = 0;
            LevelExpCfgData row;
            while (levels.TryGetValue(p.level_, out row) && row.player_exp_ > 0 && p.exp_ >= row.player_exp_ && levels.ContainsKey((short)(p.level_ + 1)))
            {
                p.exp_ -= row.player_exp_;
                p.level_++;
                gained++;
            }
            if (gained > 0)
                Show(link, role, SelfLookingDataTypes.EXP_UPDATE, SelfLookingDataTypes.LEVEL_UPDATE);
            else
                Show(link, role, SelfLookingDataTypes.EXP_UPDATE);
            if (gained > 0 && LevelUp != null)
                LevelUp(link, role);
            return gained;
        }

        /// <summary>
        /// A new servant of the class joins the role's servant bag, free at level 1 with its role's
        /// starting skills, and MsgMiscServantDataChangeGC tells the client. Returns the servant.
        /// </summary>
        public static ServantItemData AddServant(Link link, Store store, Role role, short classId, DataChangeReasons reason)
        {
            ServantItemData servant = NewServant(store, role, classId);
            Servants.Send(link, role, reason, servant);
            return servant;
        }

        /// <summary>
        /// Puts a new servant of the class (Servants.Create) into the role's servant bag as
        /// AddServant does, without telling the client.
        /// </summary>
        public static ServantItemData NewServant(Store store, Role role, short classId)
        {
            ServantItemData servant = Servants.Create(store, classId);
            role.Info.servant_bag_data_.items_.Add(servant);
            return servant;
        }

        /// <summary>
        /// The bag block an item of this class goes to: the block numbers follow the item types
        /// (stuff, equipment, talent), an item with no config row goes to the stuff block.
        /// </summary>
        public static sbyte BlockOf(int classId)
        {
            ItemCfgData cfg;
            return Configs.Get<ItemCfg>("ItemCfg").item_datas_.TryGetValue(classId, out cfg) ? cfg.item_type_ : (sbyte)BlockType.STUFF_BLOCK;
        }

        public static int Count(Role role, int classId)
        {
            int count = 0;
            foreach (BagBlockData block in role.Info.bag_data_.blocks_.Values)
            {
                foreach (ItemDataBase item in block.items_.Values)
                {
                    if (item.class_id_ == classId)
                        count += item.count_;
                }
            }
            return count;
        }

        /// <summary>
        /// The value that GlobalConstCfg names an item id for (gold, silver, soul, exp), or null: a
        /// config that hands out that item hands out the value.
        /// </summary>
        public static SelfLookingDataTypes? CurrencyOf(int classId)
        {
            GlobalConstCfg ids = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            if (classId == 0)
                return null;
            if (classId == ids.gold_item_id_)
                return SelfLookingDataTypes.GOLD_UPDATE;
            if (classId == ids.silver_item_id_)
                return SelfLookingDataTypes.SILVER_UPDATE;
            if (classId == ids.soul_item_id_)
                return SelfLookingDataTypes.SOUL_UPDATE;
            if (classId == ids.exp_item_id_)
                return SelfLookingDataTypes.EXP_UPDATE;
            return null;
        }

        /// <summary>
        /// Gives the count of an item class: a currency item (CurrencyOf) adds to its value, any
        /// other class goes to the bag.
        /// </summary>
        public static void Give(Link link, Store store, Role role, int classId, int count, DataChangeReasons reason)
        {
            SelfLookingDataTypes? currency = CurrencyOf(classId);
            if (currency != null)
                Earn(link, role, currency.Value, count);
            else
                AddItem(link, store, role, classId, count, reason);
        }

        /// <summary>
        /// Adds the count of the class to the bag as Put does (stuff stacks, each equipment piece or
        /// talent is one item) and tells the client. Returns the item as it now stands (the last
        /// piece).
        /// </summary>
        public static ItemDataBase AddItem(Link link, Store store, Role role, int classId, int count, DataChangeReasons reason)
        {
            bool stacks = BlockOf(classId) == (sbyte)BlockType.STUFF_BLOCK;
            List<ItemDataBase> given = new List<ItemDataBase>();
            for (int i = 0; i < (stacks ? 1 : count); ++i)
            {
                ItemDataBase one = new ItemDataBase();
                one.class_id_ = classId;
                one.count_ = stacks ? count : 1;
                given.Add(one);
            }
            return AddItems(link, store, role, given, reason);
        }

        /// <summary>
        /// Adds each given item (its class and count) as Put does and tells the client of them all
        /// in one message, as a gift hands its contents over at once; a servant's fragments go to
        /// its covenant (Servants.GiveFragments). Returns the last item put into the bag.
        /// </summary>
        public static ItemDataBase AddItems(Link link, Store store, Role role, List<ItemDataBase> given, DataChangeReasons reason)
        {
            MsgMiscBagDataChangeGC msg = new MsgMiscBagDataChangeGC();
            ItemDataBase item = null;
            foreach (ItemDataBase one in given)
            {
                if (Servants.GiveFragments(link, role, one.class_id_, one.count_, reason))
                    continue;
                BagBlockData block;
                item = Put(store, role, one, out block);
                Change(msg, block).items_[item.guid_] = item;
            }
            msg.body_.reason_ = (int)reason;
            if (link != null && item != null)
                link.Send(msg);
            return item;
        }

        /// <summary>
        /// Puts the given item into the bag without telling the client: stuff stacks onto an item of
        /// its class; an equipment piece is made with its attributes from config (Equipment.Make, at
        /// the quality it is given with), a talent is one item as given.
        /// </summary>
        public static ItemDataBase Put(Store store, Role role, ItemDataBase given, out BagBlockData block)
        {
            block = Block(role, BlockOf(given.class_id_));
            if (block.block_type_ == (sbyte)BlockType.EQUIP_BLOCK)
            {
                ItemDataBase piece = Equipment.Make(store, given);
                block.items_[piece.guid_] = piece;
                return piece;
            }
            ItemDataBase item = null;
            foreach (ItemDataBase held in block.items_.Values)
            {
                if (held.class_id_ == given.class_id_)
                    item = held;
            }
            if (item == null || block.block_type_ != (sbyte)BlockType.STUFF_BLOCK)
            {
                item = new ItemDataBase(given);
                item.guid_ = store.NewId();
                item.count_ = 0;
                block.items_[item.guid_] = item;
            }
            item.count_ += given.count_;
            return item;
        }

        /// <summary>
        /// Takes the count of the class from the bag, emptied items leaving it, and tells the
        /// client; false, with nothing taken, if the role holds fewer.
        /// </summary>
        public static bool TakeItem(Link link, Role role, int classId, int count, DataChangeReasons reason)
        {
            if (Count(role, classId) < count)
                return false;
            foreach (BagBlockData block in role.Info.bag_data_.blocks_.Values)
            {
                List<ItemDataBase> changed = new List<ItemDataBase>();
                foreach (ItemDataBase item in new List<ItemDataBase>(block.items_.Values))
                {
                    if (count == 0 || item.class_id_ != classId)
                        continue;
                    int taken = Math.Min(count, item.count_);
                    item.count_ -= taken;
                    count -= taken;
                    if (item.count_ == 0)
                        block.items_.Remove(item.guid_);
                    changed.Add(item);
                }
                if (changed.Count > 0)
                    SendItems(link, role, reason, block, changed.ToArray());
            }
            return true;
        }

        /// <summary>
        /// The role's block of this type, opened empty with the configured size where it has none.
        /// </summary>
        public static BagBlockData Block(Role role, sbyte blockType)
        {
            BagBlockData block;
            if (!role.Info.bag_data_.blocks_.TryGetValue(blockType, out block))
            {
                block = new BagBlockData();
                block.block_type_ = blockType;
                block.capacity_ = BlockSize;
                block.max_capacity_ = BlockSize;
                role.Info.bag_data_.blocks_[blockType] = block;
            }
            return block;
        }

        /// <summary>
        /// The size of a bag block, as the client's own test role has it.
        /// </summary>
        public const sbyte BlockSize = 20;

        /// <summary>
        /// MsgMiscBagDataChangeGC with these items of one block; an item whose count is 0 is gone.
        /// With no link (a role being made) the role's info carries the bag.
        /// </summary>
        public static void SendItems(Link link, Role role, DataChangeReasons reason, BagBlockData block, params ItemDataBase[] items)
        {
            if (link == null)
                return;
            MsgMiscBagDataChangeGC msg = new MsgMiscBagDataChangeGC();
            BagBlockData change = Change(msg, block);
            foreach (ItemDataBase item in items)
                change.items_[item.guid_] = item;
            msg.body_.reason_ = (int)reason;
            link.Send(msg);
        }

        /// <summary>
        /// The message's change of this block, with the block's type and capacity.
        /// </summary>
        static BagBlockData Change(MsgMiscBagDataChangeGC msg, BagBlockData block)
        {
            BagBlockData change;
            if (!msg.body_.changes_.TryGetValue(block.block_type_, out change))
            {
                change = new BagBlockData();
                change.block_type_ = block.block_type_;
                change.capacity_ = block.capacity_;
                change.max_capacity_ = block.max_capacity_;
                msg.body_.changes_[block.block_type_] = change;
            }
            return change;
        }
    }
}
