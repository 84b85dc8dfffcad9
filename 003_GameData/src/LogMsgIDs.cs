/// <summary>
/// Assigns explicit codes 0 to 9 to log message kinds, so reordering lines keeps each value.
/// </summary>
public enum LogMsgIDs
{
    LOG_ACCOUNT_LOG = 0,
    LOG_PLAYER_LOG = 1,
    LOG_ITEM_LOG = 2,
    LOG_SERVANT_LOG = 3,
    LOG_CHARGE_LOG = 4,
    LOG_MONEY_LOG = 5,
    LOG_REG_SERVER = 6,
    LOG_GM_COMMANDS_REQUEST = 7,
    LOG_GM_COMMANDS_RESPONE = 8,
    LOG_FIRST_PASS_MISSION = 9,
};
