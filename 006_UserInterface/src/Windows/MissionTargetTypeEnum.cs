/*
 * Four mission target kinds with explicit values 0 to 3.
 */
namespace UserInterface.Windows
{
    public enum MissionTargetTypeEnum
    {
        KILL_BOSS = 0,
        KILL_MONSTER = 1,
        KILL_ALL = 2,
        PROTECT_MONSTER = 3,
    }
}
