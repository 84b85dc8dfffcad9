// Stand-in game server's starting values of a new role, from the game's config tables.
namespace GameServer
{
    public partial class Store
    {
        /// <summary>
        /// A new role starts with power and energy full, at the limits that GlobalConstCfg gives
        /// for VIP level 0; no table names starting money, so gold and silver start at 0.
        /// </summary>
        static void GiveStartValues(FullPlayerInfo info)
        {
            GlobalConstCfg limits = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            info.power_ = limits.power_max_count_;
            info.energy_ = limits.energy_max_count_;
            Missions.OpenFirstBattle(info);
        }
    }
}
