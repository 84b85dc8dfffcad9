/// <summary>
/// Holds one explicit code, 0, for a game state change message.
/// </summary>
public enum StateMsgIDs
{
    STATE_CHANGE_GAME_STATE = 0,
}
