// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0; no table names starting money, so gold and silver start at 0. It holds
        /// its first daily, achievement and emperor tasks. Its bag holds the blocks of the client's
        /// own test role (stuff and equipment) with the starting items of its job's JobRoleInitCfg row
        /// (init_items_, which the client's own test role gets too); a servant's fragments among them
        /// are that servant's covenant.
        /// </summary>
        void GiveStartValues(Role role)
        {
            FullPlayerInfo info = role.Info;
            GlobalConstCfg limits = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = limits.power_max_count_;
            info.energy_ = limits.energy_max_count_;
            Tasks.GiveStartTasks(info);

            Goods.Block(role, (sbyte)BlockType.STUFF_BLOCK);
            Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK);
            RoleCfgData job;
            if (!Configs.Get<JobRoleCfg>("JobRoleInitCfg").datas_.TryGetValue(info.job_, out job))
                return;
            foreach (RoleInitItemData start in job.init_items_)
            {
                ItemDataBase item = new ItemDataBase();
                item.class_id_ = start.class_id_;
                item.count_ = start.count_;
                BagBlockData block;
                if (!Servants.GiveFragments(info, start.class_id_, start.count_))
                    Goods.Put(this, role, item, out block);
            }
        }
    }
}
