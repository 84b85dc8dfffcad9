//状态消息ID
public enum StatusMsgIDs
{
    //死亡
    STATUS_CREATURE_DIE,
}
