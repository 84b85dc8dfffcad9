// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0, and with the starting items of its job (JobRoleInitCfg init_items_):
        /// equipment made with its attributes, a currency item as that currency (no other table
        /// names starting money), the rest in the bag; and the equipment that splits for double soul.
        /// </summary>
        void GiveStartValues(Role role)
        {
            FullPlayerInfo info = role.Info;
            GlobalConstCfg limits = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = limits.power_max_count_;
            info.energy_ = limits.energy_max_count_;
            Equipment.DrawDoubleSplit(info);
            RoleCfgData job;
            if (!Configs.Get<JobRoleCfg>("JobRoleInitCfg").datas_.TryGetValue(info.job_, out job))
                return;
            foreach (RoleInitItemData item in job.init_items_)
                Goods.Give(null, this, role, item.class_id_, item.count_, DataChangeReasons.OTHER_OP);
        }
    }
}
