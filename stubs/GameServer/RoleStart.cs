// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0, with the empty blocks of its bag, with the functions that FuncLimitCfg
        /// opens at its level, and with the starting items of its job's JobRoleInitCfg row: the
        /// gold, silver and soul items that GlobalConstCfg names are money, other items go into
        /// the bag.
        /// </summary>
        void GiveStartValues(FullPlayerInfo info)
        {
            GlobalConstCfg consts = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = consts.power_max_count_;
            info.energy_ = consts.energy_max_count_;
            Role holder = new Role();
            holder.Info = info;
            foreach (BlockType block in new BlockType[] { BlockType.STUFF_BLOCK, BlockType.EQUIP_BLOCK, BlockType.TALENT_BLOCK })
                Goods.Block(holder, (sbyte)block);
            foreach (FuncLimitData limit in Configs.Get<FuncLimitCfgData>("FuncLimitDataCfg").func_limit_items_)
            {
                if (limit.open_type_ == 1 && limit.value_ <= info.level_)
                    info.functions_switch_ |= 1 << limit.func_type_;
            }
            RoleCfgData job;
            if (!Configs.Get<JobRoleCfg>("JobRoleInitCfg").datas_.TryGetValue(info.job_, out job))
                return;
            foreach (RoleInitItemData start in job.init_items_)
            {
                if (start.class_id_ == consts.gold_item_id_)
                    info.gold_money_ += start.count_;
                else if (start.class_id_ == consts.silver_item_id_)
                    info.silver_money_ += start.count_;
                else if (start.class_id_ == consts.soul_item_id_)
                    info.soul_num_ += start.count_;
                else
                {
                    ItemDataBase item = new ItemDataBase();
                    item.guid_ = NewId();
                    item.class_id_ = start.class_id_;
                    item.count_ = start.count_;
                    Goods.Block(holder, Goods.BlockOf(start.class_id_)).items_[item.guid_] = item;
                }
            }
        }
    }
}
