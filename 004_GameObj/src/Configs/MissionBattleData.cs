/*
 * Identifies one battle within a mission by number, level type and index.
 */
using GameData.DataDefs;

namespace GameObj.Configs
{
    public struct MissionBattleData
    {
        public sbyte battle_no_;
        public BattleLevelTypes types_;
        public int battle_index;
    }
}
