/// <summary>
/// Numbers recorded player operations; MAX, implicitly 1, counts the members before it.
/// </summary>
public enum GameOperationRecordTypes
{
    PASS_FIRST_MISSION = 0,
    MAX,
};
