// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0; no table names starting money, so gold and silver start at 0. It holds
        /// the starting items of its job's JobRoleInitCfg row (init_items_, which the client's own
        /// test role gets too); a servant's fragments among them are that servant's covenant.
        /// </summary>
        void GiveStartValues(Role role)
        {
            FullPlayerInfo info = role.Info;
            GlobalConstCfg limits = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = limits.power_max_count_;
            info.energy_ = limits.energy_max_count_;
            RoleCfgData job;
            if (!Configs.Get<JobRoleCfg>("JobRoleInitCfg").datas_.TryGetValue(info.job_, out job))
                return;
            foreach (RoleInitItemData item in job.init_items_)
            {
                if (!Servants.GiveFragments(info, item.class_id_, item.count_))
                    Goods.Put(this, role, item.class_id_, item.count_);
            }
        }
    }
}
