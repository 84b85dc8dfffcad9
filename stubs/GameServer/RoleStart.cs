// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0, with the functions that FuncLimitCfg opens at its level. It holds its
        /// first daily, achievement and emperor tasks, and the equipment that splits for double
        /// soul. Its bag holds the blocks of the client's own test role and a talent block, with the
        /// starting items of its job's JobRoleInitCfg row (init_items_, which the client's own test
        /// role gets too): equipment made with its attributes, the gold, silver and soul items that
        /// GlobalConstCfg names as that money (no other table names starting money), a servant's
        /// fragments as that servant's covenant, the rest in the bag.
        /// </summary>
        void GiveStartValues(Role role)
        {
            FullPlayerInfo info = role.Info;
            GlobalConstCfg limits = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = limits.power_max_count_;
            info.energy_ = limits.energy_max_count_;
            foreach (FuncLimitData limit in Configs.Get<FuncLimitCfgData>("FuncLimitDataCfg").func_limit_items_)
            {
                if (limit.open_type_ == 1 && limit.value_ <= info.level_)
                    info.functions_switch_ |= 1 << limit.func_type_;
            }
            Tasks.GiveStartTasks(info);
            Equipment.DrawDoubleSplit(info);
            Hegemony.Open(role);
            Missions.OpenFirstBattle(info);

            foreach (BlockType block in new BlockType[] { BlockType.STUFF_BLOCK, BlockType.EQUIP_BLOCK, BlockType.TALENT_BLOCK })
                Goods.Block(role, (sbyte)block);
            RoleCfgData job;
            if (!Configs.Get<JobRoleCfg>("JobRoleInitCfg").datas_.TryGetValue(info.job_, out job))
                return;
            foreach (RoleInitItemData start in job.init_items_)
                Goods.Give(null, this, role, start.class_id_, start.count_, DataChangeReasons.OTHER_OP);
        }
    }
}
