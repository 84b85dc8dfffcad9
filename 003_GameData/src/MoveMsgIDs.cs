/// <summary>
/// Codes AOI enter and leave events for creatures, players and items; players have no leave code.
/// </summary>
public enum MoveMsgIDs
{
    MOVE_CREATURE_ENTER_AOI = 0,
    MOVE_PLAYER_ENTER_AOI = 1,
    MOVE_CREATURE_LEAVE_AOI = 2,
    MOVE_ITEM_ENTER_AOI = 3,
    MOVE_ITEM_LEAVE_AOI = 4,
};
