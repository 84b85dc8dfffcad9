/// <summary>
/// Fixes integer codes for email clearing modes and system email kinds.
/// </summary>
public enum OPER_DELETE_EMAIL
{
    DEFAULT_CLEAR_READED_EMAILS = 0,
    GET_ALL_ATTACHMENT_CLEAR_EMAILS = 1,
    SKIP_ATTACHMENT_CLEAR_EMAILS = 2,
};

public enum SystemEmailIDType
{
    CDKEY_EXCHANGE_EMAIL = 0,
};
