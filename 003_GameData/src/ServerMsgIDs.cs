/// <summary>
/// Codes server validation and status messages as 0 and 1.
/// </summary>
public enum ServerMsgIDs
{
    //进入超时验证
    SERVER_VALIDATE = 0,
    SERVER_STATUS = 1,
}
