// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0. It holds its first daily, achievement and emperor tasks, and the equipment
        /// that splits for double soul. Its bag holds the blocks of the client's own test role (stuff
        /// and equipment) with the starting items of its job's JobRoleInitCfg row (init_items_, which
        /// the client's own test role gets too): equipment made with its attributes, a currency item
        /// as that currency (no other table names starting money), a servant's fragments as that
        /// servant's covenant, the rest in the bag.
        /// </summary>
        void GiveStartValues(Role role)
        {
            FullPlayerInfo info = role.Info;
            GlobalConstCfg limits = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = limits.power_max_count_;
            info.energy_ = limits.energy_max_count_;
            Tasks.GiveStartTasks(info);
            Equipment.DrawDoubleSplit(info);

            Goods.Block(role, (sbyte)BlockType.STUFF_BLOCK);
            Goods.Block(role, (sbyte)BlockType.EQUIP_BLOCK);
            RoleCfgData job;
            if (!Configs.Get<JobRoleCfg>("JobRoleInitCfg").datas_.TryGetValue(info.job_, out job))
                return;
            foreach (RoleInitItemData start in job.init_items_)
            {
                if (!Servants.GiveFragments(info, start.class_id_, start.count_))
                    Goods.Give(null, this, role, start.class_id_, start.count_, DataChangeReasons.OTHER_OP);
            }
        }
    }
}
