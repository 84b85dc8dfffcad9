/*
 * Three states with implicit values 0 to 2; IDLE is 0, the default.
 */
namespace UserInterface.Windows
{
    /// <summary>
    /// 出战状态
    /// </summary>
    public enum PVP_STATUS
    {
        IDLE ,
        WAITING,
        BATTLE 
    }
}
