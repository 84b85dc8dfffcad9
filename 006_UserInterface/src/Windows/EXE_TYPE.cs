/*
 * Four of the five names equal 0; only SWITCH is 1.
 */
namespace UserInterface.Windows
{
    public enum EXE_TYPE
    {
        NORMAL = 0,
        SWITCH = 1,
        EXE = NORMAL,
        EXETYPE_NULL = NORMAL,
        CURRENTPLAYER = NORMAL,
    }
}
