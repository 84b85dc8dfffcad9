// Stand-in game server's shops: each shop's goods from its shop table, the mystery shop drawn from its pool, power and energy, the VIP level gifts, and payment, which it never grants.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using GameData.NetMsgDef;

namespace GameServer
{
    /// <summary>
    /// The orders the role asked for; the billing stand-in pays none of them.
    /// </summary>
    public partial class Role
    {
        public readonly Dictionary<long, short> Orders = new Dictionary<long, short>();
    }

    public static class Shops
    {
        /// <summary>
        /// The server's shop table (Shops.json beside the program): the shelves of each shop
        /// (keyed by ShopTypes), each shelf's goods with their price, currency, count and limits,
        /// and the pool the mystery shop draws from. The client's own tables hold only what the
        /// client reads of them (CommodityCfg a shelf's classes and buy conditions, SecretItemPoolCfg
        /// the pool's classes), no prices.
        /// </summary>
        class Table
        {
            public Dictionary<string, sbyte[]> shops = new Dictionary<string, sbyte[]>();
            public List<CommodityCommonData> goods = new List<CommodityCommonData>();
            public List<SecretGoodsData> secret_goods = new List<SecretGoodsData>();
        }

        static Table table = new Table();
        static readonly long loaded = Now();
        static readonly Random random = new Random();

        public static void Register(Store store)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Shops.json");
            if (File.Exists(file))
                table = JsonSerializer.Deserialize<Table>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
            else
                Console.WriteLine("No shop table " + file);

            GameSide.OnRpc("GetShopInfo", (link, role, args) => ShowShop(link, Convert.ToInt64(args[0]), Convert.ToSByte(args[1])));
            GameSide.OnRpc("BuyCommodity", (link, role, args) => Buy(link, store, role, args));
            GameSide.OnRpc("BuyCommodityByItem", (link, role, args) => Buy(link, store, role, args));
            GameSide.OnRpc("GetCommodityPrice", (link, role, args) =>
            {
                CommodityCommonData good = Find(Convert.ToSByte(args[0]), Convert.ToInt32(args[1]));
                if (good != null)
                    GameSide.SendRpc(link, "GetCommodityPriceRsp", Price(good), good.class_id_);
            });
            GameSide.OnRpc("RecoveryPowerOrEnergy", (link, role, args) => Recover(link, role, Convert.ToSByte(args[0]), Convert.ToInt32(args[1])));
            GameSide.OnRpc("GetSecretShopInfo", (link, role, args) => EnterSecretShop(link, role, Convert.ToInt64(args[0])));
            GameSide.OnRpc("RefreshSecretCommodity", (link, role, args) => RefreshSecretShop(link, store, role));
            GameSide.OnRpc("BuySecretCommodity", (link, role, args) => BuySecret(link, store, role, Convert.ToInt32(args[0])));
            GameSide.OnRpc("VipBuyLevelGift", (link, role, args) => BuyVipGift(link, store, role, Convert.ToInt16(args[0])));
            GameSide.OnRpc("RequestOrder", (link, role, args) => RequestOrder(link, store, role, Convert.ToInt16(args[0])));
            GameSide.OnRpc("Recharge", (link, role, args) =>
                Console.WriteLine("Recharge of product " + args[0] + " for role " + role.Info.id_ + ": "
                    + (role.Orders.ContainsValue(Convert.ToInt16(args[0])) ? "its order is unpaid" : "no order") + ", nothing granted"));
            GameSide.OnRpc("VipTestRechargeGold", (link, role, args) =>
                Console.WriteLine("Test recharge of " + args[0] + " gold for role " + role.Info.id_ + ": nothing is paid, nothing granted"));
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        static CommodityCommonData Find(sbyte shelf, int classId)
        {
            return table.goods.Find(good => good.shelf_id_ == shelf && good.class_id_ == classId);
        }

        /// <summary>
        /// The price of one, after the discount (a percentage), rounded half up as the client
        /// shows it.
        /// </summary>
        static int Price(CommodityCommonData good)
        {
            return (int)(good.price_ * good.discount_ / 100.0 + 0.5);
        }

        /// <summary>
        /// The client names a shop by one of its shelves (the shop window by its gift shelf, the
        /// PvP shop by its only one); the server sends every shelf of the shop that holds it and
        /// answers with that shop's type, which picks the window. The code says whether the
        /// shelves are newer than the client's (RSP_SHOP_INTIALIZE) or not (NULL).
        /// </summary>
        static void ShowShop(Link link, long clientTime, sbyte shelf)
        {
            foreach (KeyValuePair<string, sbyte[]> shop in table.shops)
            {
                if (Array.IndexOf(shop.Value, shelf) < 0)
                    continue;
                MsgMiscShopInfoGC msg = new MsgMiscShopInfoGC();
                foreach (sbyte id in shop.Value)
                {
                    ShopShelfData goods = new ShopShelfData();
                    goods.commodity_list_ = table.goods.FindAll(good => good.shelf_id_ == id);
                    msg.body_.commodity_map_[id] = goods;
                }
                msg.body_.update_time_ = loaded;
                link.Send(msg);
                short code = (short)(clientTime < loaded ? ErrorNoDefs.RSP_SHOP_INTIALIZE : ErrorNoDefs.NULL);
                GameSide.SendRpc(link, "GetShopInfoRsp", code, sbyte.Parse(shop.Key));
                return;
            }
            GameSide.SendRpc(link, "GetShopInfoRsp", (short)ErrorNoDefs.RSP_COMMODITY_COUNT_ERROR, (sbyte)-1);
        }

        /// <summary>
        /// BuyCommodity and BuyCommodityByItem (shelf, class, count): the price in the good's
        /// currency, the good's count of its item into the bag for each one bought, and the
        /// role's purchases of a limited good kept in its purchase track.
        /// </summary>
        static void Buy(Link link, Store store, Role role, object[] args)
        {
            sbyte shelf = Convert.ToSByte(args[0]);
            int classId = Convert.ToInt32(args[1]);
            int count = Convert.ToInt32(args[2]);
            CommodityCommonData good = Find(shelf, classId);
            PurchaseLimitData bought;
            if (!role.Info.purchase_track_.TryGetValue(classId, out bought))
                bought = new PurchaseLimitData();
            ErrorNoDefs code = ErrorNoDefs.NULL;
            if (good == null || count <= 0)
                code = ErrorNoDefs.RSP_COMMODITY_COUNT_ERROR;
            else if (!Configs.Get<ItemCfg>("ItemCfg").item_datas_.ContainsKey(classId))
                code = ErrorNoDefs.RSP_ITEM_NOT_EXIST;
            else if (role.Info.level_ < good.min_level_)
                code = ErrorNoDefs.RSP_LEVEL_SHORT;
            else if (role.Info.vip_level_ < good.min_vip_)
                code = ErrorNoDefs.RSP_VIP_LEVEL_SHORT;
            else if (good.buy_times_limit_type_ != 0 && bought.num_ + count > good.buy_times_limit_)
                code = ErrorNoDefs.RSP_BUY_COUNT_EXCEED_ITEM_LIMIT;
            else if (!Pay(link, role, good.pay_type_, good.pay_item_classid_, (long)Price(good) * count))
                code = ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_GOLD_NOTE;
            if (code == ErrorNoDefs.NULL)
            {
                Goods.AddItem(link, store, role, classId, good.count_ * count, DataChangeReasons.SHOP_OP);
                if (good.buy_times_limit_type_ != 0)
                {
                    bought.num_ += (short)count;
                    role.Info.purchase_track_[classId] = bought;
                    MsgMiscPurchaseTrackChangeGC track = new MsgMiscPurchaseTrackChangeGC();
                    track.body_.changes_[classId] = bought;
                    link.Send(track);
                }
            }
            Console.WriteLine("Buy " + count + " of " + classId + " on shelf " + shelf + " for role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "BuyCommodityRsp", (short)code);
        }

        /// <summary>
        /// Takes the price in the currency that LocalPlayer.HasEnoughMoney reads from the pay
        /// type: 0 silver, 1 gold, 2 the item itemClass; false, with nothing taken, if the role
        /// holds less.
        /// </summary>
        static bool Pay(Link link, Role role, sbyte payType, int itemClass, long price)
        {
            switch (payType)
            {
                case 0: return Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, price);
                case 1: return Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, price);
                case 2: return Goods.TakeItem(link, role, itemClass, (int)price, DataChangeReasons.SHOP_OP);
                default: return false;
            }
        }

        /// <summary>
        /// RecoveryPowerOrEnergy (type as RecoveryEnum, count): buys and drinks count of the
        /// power or energy tonic that GlobalConstCfg names, at the tonic's shop price, within the
        /// uses a role has of it (its ItemCfg daily_max_use_count_ and its VIP level's extra uses).
        /// </summary>
        static void Recover(Link link, Role role, sbyte type, int count)
        {
            PowerAndEnergyReStore restore = Configs.Get<GlobalConstCfg>("GlobalConstCfg").power_and_energy_restore_;
            bool power = type == (sbyte)RecoveryEnum.RecoveryPower;
            int classId = power ? restore.power_class_id_ : restore.energy_class_id_;
            CommodityCommonData good = table.goods.Find(row => row.class_id_ == classId);
            ItemCfgData item;
            Configs.Get<ItemCfg>("ItemCfg").item_datas_.TryGetValue(classId, out item);
            VipLevelUpCfgData vip;
            short extra = 0;
            if (Configs.Get<VipLevelUpCfg>("VipLevelUpCfg").data_.TryGetValue(role.Info.vip_level_, out vip))
                vip.delta_items_use_count_.TryGetValue(classId, out extra);
            short used;
            role.Info.bag_data_.items_use_count_.TryGetValue(classId, out used);
            ErrorNoDefs code = ErrorNoDefs.NULL;
            if (good == null || count <= 0)
                code = ErrorNoDefs.RSP_COMMODITY_COUNT_ERROR;
            else if (item == null)
                code = ErrorNoDefs.RSP_ITEM_NOT_EXIST;
            else if (used + count > item.daily_max_use_count_ + extra)
                code = ErrorNoDefs.RSP_BUY_COUNT_EXCEED_DAILY_LIMIT;
            else if (!Pay(link, role, good.pay_type_, good.pay_item_classid_, (long)Price(good) * count))
                code = ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_GOLD_NOTE;
            else
            {
                role.Info.bag_data_.items_use_count_[classId] = (short)(used + count);
                Goods.Earn(link, role, power ? SelfLookingDataTypes.POWER_UPDATE : SelfLookingDataTypes.ENERGY_UPDATE,
                    (long)count * (power ? restore.power_restore_val_ : restore.energy_restore_val_));
            }
            Console.WriteLine("Recover " + (power ? "power" : "energy") + " x" + count + " for role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "RecoveryPowerOrEnergyRsp", (short)code);
        }

        /// <summary>
        /// The mystery shop opens at the level that FuncLimitCfg gives its function. Its goods are
        /// drawn anew when the role has none or its refresh interval has passed since the last
        /// draw; the client gets them when they are new or its time differs from the role's.
        /// </summary>
        static void EnterSecretShop(Link link, Role role, long clientTime)
        {
            FuncLimitData limit = Configs.Get<FuncLimitCfgData>("FuncLimitDataCfg").func_limit_items_
                .Find(row => row.func_type_ == (int)GameFunctionTypes.SECRET_COMMODITY && row.open_type_ == 1);
            if (limit != null && role.Info.level_ < limit.value_)
            {
                GameSide.SendRpc(link, "EnterSecretCommodityRsp", (short)ErrorNoDefs.RSP_SECRET_COMMODITY_LEVEL_SHORT);
                return;
            }
            SecretCommodityData cfg = Configs.Get<SecretCommodityData>("SecretCommodityCfg");
            FullPlayerInfo info = role.Info;
            bool drawn = info.commodity_datas_.Count == 0 || Now() >= info.commodity_update_time_ + cfg.refresh_interval_;
            if (drawn)
            {
                Draw(info, cfg, cfg.system_refresh_rule_.half_rate_, cfg.system_refresh_rule_.max_half_num_);
                info.commodity_update_time_ = Now();
            }
            if (drawn || clientTime != info.commodity_update_time_)
                SendSecretGoods(link, info);
            GameSide.SendRpc(link, "EnterSecretCommodityRsp", (short)(drawn ? ErrorNoDefs.RSP_SECRET_COMMODITY_INIT : ErrorNoDefs.NULL));
        }

        /// <summary>
        /// A paid refresh takes one refresh card if the role holds one, else the configured gold;
        /// the refresh whose number a refresh_times_ row names draws with that row's half-price
        /// rate and count, the others with the consume rule's.
        /// </summary>
        static void RefreshSecretShop(Link link, Store store, Role role)
        {
            SecretCommodityData cfg = Configs.Get<SecretCommodityData>("SecretCommodityCfg");
            ConsumeRefreshRule rule = cfg.consume_refresh_rule_;
            FullPlayerInfo info = role.Info;
            bool card = cfg.refresh_card_class_id_ != 0 && Goods.TakeItem(link, role, cfg.refresh_card_class_id_, 1, DataChangeReasons.SECRETSHOP_RESET);
            if (!card && !Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, rule.ingot_))
            {
                GameSide.SendRpc(link, "RefreshCommodityRsp", (short)ErrorNoDefs.RSP_NOT_ENOUGH_GOLD_NOTE);
                return;
            }
            info.refresh_times_++;
            double halfRate = rule.half_rate_;
            int halves = rule.max_half_num_;
            foreach (RefreshTimes times in rule.refresh_times_)
            {
                if (times.times_ == info.refresh_times_)
                {
                    halfRate = times.half_rate_;
                    halves = times.half_number_;
                }
            }
            Draw(info, cfg, halfRate, halves);
            SendSecretGoods(link, info);
            Console.WriteLine("Mystery shop of role " + info.id_ + " refreshed (" + info.refresh_times_ + ") with " + (card ? "a refresh card" : rule.ingot_ + " gold"));
            GameSide.SendRpc(link, "RefreshCommodityRsp", (short)ErrorNoDefs.NULL);
        }

        /// <summary>
        /// field_num_ different goods from the pool, each buyable once; up to halves of them, each
        /// at the rate given, sell at half price.
        /// </summary>
        static void Draw(FullPlayerInfo info, SecretCommodityData cfg, double halfRate, int halves)
        {
            List<SecretGoodsData> pool = new List<SecretGoodsData>(table.secret_goods);
            info.commodity_datas_ = new List<SecretGoodsData>();
            while (info.commodity_datas_.Count < cfg.field_num_ && pool.Count > 0)
            {
                int pick = random.Next(pool.Count);
                SecretGoodsData good = new SecretGoodsData(pool[pick]);
                pool.RemoveAt(pick);
                good.buy_times_limit_ = 1;
                if (halves > 0 && random.NextDouble() < halfRate)
                {
                    good.half_state_ = 1;
                    good.price_ = (good.price_ + 1) / 2;
                    halves--;
                }
                info.commodity_datas_.Add(good);
            }
        }

        static void SendSecretGoods(Link link, FullPlayerInfo info)
        {
            MsgMiscSendCommodityInfoMsgGC msg = new MsgMiscSendCommodityInfoMsgGC();
            msg.body_.player_id_ = info.id_;
            msg.body_.update_time_ = info.commodity_update_time_;
            msg.body_.commodity_data_ = info.commodity_datas_;
            link.Send(msg);
        }

        /// <summary>
        /// The mystery shop's goods cost star souls, as its cells show; the reply carries the
        /// cell and the buys left on it.
        /// </summary>
        static void BuySecret(Link link, Store store, Role role, int cell)
        {
            List<SecretGoodsData> goods = role.Info.commodity_datas_;
            SecretGoodsData good = cell >= 0 && cell < goods.Count ? goods[cell] : null;
            ErrorNoDefs code = ErrorNoDefs.NULL;
            if (good == null)
                code = ErrorNoDefs.RSP_SECRET_COMMODITY_NOT_FIND;
            else if (good.buy_times_limit_ < 1)
                code = ErrorNoDefs.RSP_COUNT_MAX;
            else if (!Goods.Pay(link, role, SelfLookingDataTypes.SOUL_UPDATE, good.price_))
                code = ErrorNoDefs.RSP_NOT_ENOUGH_WORTH;
            else
            {
                good.buy_times_limit_--;
                Goods.AddItem(link, store, role, good.commodity_id_, good.count_, DataChangeReasons.SECRETSHOP_OP);
            }
            Console.WriteLine("Mystery shop cell " + cell + " bought by role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "BuySecretCommodityRsp", (short)code, cell, (short)(good == null ? 0 : good.buy_times_limit_));
        }

        /// <summary>
        /// The gift of a VIP level (VipLevelUpCfg: its item and gold price), once, for a role at
        /// that level or above.
        /// </summary>
        static void BuyVipGift(Link link, Store store, Role role, short level)
        {
            VipLevelUpCfgData row;
            FullPlayerInfo info = role.Info;
            ErrorNoDefs code = ErrorNoDefs.NULL;
            if (!Configs.Get<VipLevelUpCfg>("VipLevelUpCfg").data_.TryGetValue(level, out row) || row.gift_item_id_ == 0)
                code = ErrorNoDefs.RET_VIP_ITEM_CONFIG;
            else if (info.vip_level_ < level)
                code = ErrorNoDefs.RET_VIP_LEVEL_LIMITED;
            else if ((info.vip_gift_gotted_ & (1 << (level & 0x1f))) != 0)
                code = ErrorNoDefs.RET_VIP_ALREADY_GOTTED;
            else if (!Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, row.gift_gold_cost_))
                code = ErrorNoDefs.RET_VIP_NO_ENOUGH_GOLD;
            else
            {
                info.vip_gift_gotted_ |= 1 << (level & 0x1f);
                Goods.AddItem(link, store, role, row.gift_item_id_, 1, DataChangeReasons.BUY_VIP_GIFT);
            }
            Console.WriteLine("VIP gift " + level + " for role " + info.id_ + ": " + code);
            GameSide.SendRpc(link, "VipBuyLevelGiftRsp", (int)level, (short)code);
        }

        /// <summary>
        /// An order for a RechargeCfg product, at its discounted price; it stays unpaid, as the
        /// billing stand-in never confirms a payment, so a later Recharge grants nothing.
        /// </summary>
        static void RequestOrder(Link link, Store store, Role role, short product)
        {
            RechargeCfg cfg = Configs.Get<RechargeCfg>("RechargeCfg");
            RechargeCfgData row;
            if (!cfg.recharge_good_map_.TryGetValue(product, out row) && !cfg.recharge_card_map_.TryGetValue(product, out row))
            {
                GameSide.SendRpc(link, "RequestOrderRsp", 0L, product, 0, 0, (short)100, (short)ErrorNoDefs.RET_RECHARGE_ITEM_NOT_FIND);
                return;
            }
            long order = store.NewId();
            role.Orders[order] = product;
            Console.WriteLine("Order " + order + " of product " + product + " for role " + role.Info.id_ + ": unpaid");
            GameSide.SendRpc(link, "RequestOrderRsp", order, product, row.price_ * row.discount_ / 100, row.volume_, (short)100, (short)ErrorNoDefs.NULL);
        }
    }
}
