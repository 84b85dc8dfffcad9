// The platform id that GameServer.Login sends: the game's own accounts or the SDK's.
namespace GameData
{
    public enum AccountType
    {
        ACCOUNT_T_NORMAL = 0,
        ACCOUNT_T_SDK = 1,
    }
}
