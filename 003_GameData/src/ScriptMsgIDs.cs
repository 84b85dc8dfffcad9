/// <summary>
/// Holds one explicit code, 0, for a remote script call message.
/// </summary>
public enum ScriptMsgIDs
{
    SCRIPT_SERVER_REMOTE_CALL = 0,
}
