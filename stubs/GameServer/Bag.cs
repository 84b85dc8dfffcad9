// Stand-in game server: using a bag item (UseItem, ApplyItem) as its ItemCfg row configures it, answered by ItemOperationRsp.
using System;
using System.Collections.Generic;
using GameData.NetMsgDef;
using GameObj.Configs;

namespace GameServer
{
    public static class Bag
    {
        public static void Register(Store store)
        {
            // UseItem(guid) uses one of the item the role holds under that guid.
            GameSide.OnRpc("UseItem", (link, role, args) =>
            {
                ItemDataBase item = Find(role, Convert.ToInt64(args[0]));
                Use(link, store, role, item == null ? 0 : item.class_id_, item == null ? 0 : 1);
            });
            // ApplyItem(class id, count) uses that many of the class.
            GameSide.OnRpc("ApplyItem", (link, role, args) => Use(link, store, role, Convert.ToInt32(args[0]), Convert.ToInt32(args[1])));
        }

        static ItemDataBase Find(Role role, long guid)
        {
            foreach (BagBlockData block in role.Info.bag_data_.blocks_.Values)
            {
                ItemDataBase item;
                if (block.items_.TryGetValue(guid, out item))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Uses count items of the class, as the client's own check (BagComponent.CheckUseItem)
        /// allows them: held, configured, a stuff item with events ("0" is none), within the daily
        /// count (with the VIP level's extra uses) and meeting the row's conditions. The items
        /// leave the bag, the row's events run once for each and the use is counted.
        /// ItemOperationRsp(code, class id, count) answers.
        /// </summary>
        static void Use(Link link, Store store, Role role, int classId, int count)
        {
            ItemCfgData row;
            short code = 0;
            if (count <= 0 || Goods.Count(role, classId) < count)
                code = (short)ErrorNoDefs.RET_BAG_ITEM_NOT_EXIST;
            else if (!Configs.Get<ItemCfg>("ItemCfg").item_datas_.TryGetValue(classId, out row))
                code = (short)ErrorNoDefs.RET_BAG_ITEM_CONFIG_NOT_EXIST;
            else if (row.item_type_ != (sbyte)ItemTypes.ITEM || row.events_str_ == "0" || UsedToday(role, classId) + count > DailyMax(role, row))
                code = (short)ErrorNoDefs.RET_BAG_ITEM_NOT_USABLE;
            else if (!new ItemUse(link, store, role, row).Allowed())
                code = (short)ErrorNoDefs.RET_BAG_ITEM_CONDITION_LIMITED;
            else
            {
                Goods.TakeItem(link, role, classId, count, DataChangeReasons.USE_ITEM);
                for (int i = 0; i < count; ++i)
                    new ItemUse(link, store, role, row).Run();
                role.Info.bag_data_.items_use_count_[classId] = (short)(UsedToday(role, classId) + count);
            }
            Console.WriteLine("Use of item " + classId + " x" + count + " by role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "ItemOperationRsp", code, classId, count);
        }

        static int UsedToday(Role role, int classId)
        {
            short used;
            role.Info.bag_data_.items_use_count_.TryGetValue(classId, out used);
            return used;
        }

        /// <summary>
        /// The row's daily count plus the role's VIP level's extra uses of the class, as the
        /// client's PlayerDataComponent.GetItemDailyMaxUseCount; no limit where the row gives 0.
        /// </summary>
        static int DailyMax(Role role, ItemCfgData row)
        {
            if (row.daily_max_use_count_ <= 0)
                return int.MaxValue;
            int max = row.daily_max_use_count_;
            VipLevelUpCfgData vip;
            short extra;
            if (Configs.Get<VipLevelUpCfg>("VipLevelUpCfg").data_.TryGetValue(role.Info.vip_level_, out vip)
                && vip.delta_items_use_count_.TryGetValue(row.class_id_, out extra))
                max += extra;
            return max;
        }
    }

    /// <summary>
    /// One use of an item by a role: the event and condition calls that its ItemCfg row names
    /// (read by the client's own parsers), done for that role.
    /// </summary>
    class ItemUse : IEventPoolMgr, IConditionPool
    {
        readonly Link link;
        readonly Store store;
        readonly Role role;
        readonly ItemCfgData row;
        readonly Dictionary<string, EventCallType> events = new Dictionary<string, EventCallType>();
        readonly Dictionary<string, ExprCall> conditions = new Dictionary<string, ExprCall>();

        public ItemUse(Link link, Store store, Role role, ItemCfgData row)
        {
            this.link = link;
            this.store = store;
            this.role = role;
            this.row = row;
            Add(GiveExp);
            Add(GiveGold);
            Add(GivePower);
            Add(GiveEnergy);
            Add(OpenGift);
            Add(PlayerNeedLevel);
        }

        /// <summary>
        /// Whether the row's conditions hold; an empty condition holds.
        /// </summary>
        public bool Allowed()
        {
            ConditionParser parser = new ConditionParser();
            parser.Init(this);
            ExprBase condition = parser.Parse(row.conditions_str_);
            return condition == null || condition.Execute(new EventParams()) != 0;
        }

        public void Run()
        {
            EventParser parser = new EventParser();
            parser.Init(this);
            EventCall call = parser.Parse(row.events_str_);
            if (call != null)
                call.Execute(new EventParams());
        }

        public void Add(EventCallType func)
        {
            events[func.Method.Name] = func;
        }

        public void Add(ExprCall func)
        {
            conditions[func.Method.Name] = func;
        }

        EventCallType IEventPoolMgr.Get(string funcName)
        {
            EventCallType func;
            events.TryGetValue(funcName, out func);
            return func;
        }

        ExprCall IConditionPool.Get(string funcName)
        {
            ExprCall func;
            conditions.TryGetValue(funcName, out func);
            return func;
        }

        // GiveExp(exp): the role's exp, levelling up.
        void GiveExp(EventParams runParams, params object[] parameters)
        {
            Goods.AddExp(link, role, Convert.ToInt64(parameters[0]));
        }

        // GiveGold(amount)
        void GiveGold(EventParams runParams, params object[] parameters)
        {
            Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, Convert.ToInt64(parameters[0]));
        }

        // GivePower(amount)
        void GivePower(EventParams runParams, params object[] parameters)
        {
            Goods.Earn(link, role, SelfLookingDataTypes.POWER_UPDATE, Convert.ToInt64(parameters[0]));
        }

        // GiveEnergy(amount)
        void GiveEnergy(EventParams runParams, params object[] parameters)
        {
            Goods.Earn(link, role, SelfLookingDataTypes.ENERGY_UPDATE, Convert.ToInt64(parameters[0]));
        }

        /// <summary>
        /// OpenGift: the contents of the item's GiftCfg row (its class id), all in one bag change.
        /// A stuff item's number is its count; an equipment piece or a talent comes as one, its
        /// number being the quality or level the client's ItemFactory gives it.
        /// </summary>
        void OpenGift(EventParams runParams, params object[] parameters)
        {
            GiftCfgData gift;
            if (!Configs.Get<GiftCfg>("GiftCfg").gift_cfg_map.TryGetValue(row.class_id_, out gift))
                return;
            List<ItemDataBase> contents = new List<ItemDataBase>();
            foreach (GiftItem one in gift.item_list)
            {
                ItemDataBase item = new ItemDataBase();
                item.class_id_ = one.class_id;
                item.count_ = one.cnt_or_quality;
                sbyte block = Goods.BlockOf(one.class_id);
                if (block != (sbyte)BlockType.STUFF_BLOCK)
                {
                    ItemExtraAttrChangeInfo attr = new ItemExtraAttrChangeInfo();
                    attr.attr_type_ = (sbyte)(block == (sbyte)BlockType.EQUIP_BLOCK ? ExtraAttr.QUALITY : ExtraAttr.LEVEL);
                    attr.val_ = (short)one.cnt_or_quality;
                    item.extra_attrs_.Add(attr);
                    item.count_ = 1;
                }
                contents.Add(item);
            }
            Goods.AddItems(link, store, role, contents, DataChangeReasons.USE_GIFT);
        }

        // PlayerNeedLevel(level): whether the role stands at that level or above.
        double PlayerNeedLevel(EventParams runParams, params double[] parameters)
        {
            return role.Info.level_ >= parameters[0] ? 1 : 0;
        }
    }
}
