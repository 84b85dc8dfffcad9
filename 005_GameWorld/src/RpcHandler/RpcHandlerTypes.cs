// Values that the RPC replies carry and RpcHandlerPool compares or hands on.
namespace GameWorld.RpcHandler
{
    // EmailInfo.get_attachment_: non-zero once the attachment is collected
    public enum EmailState
    {
        EMAIL_GET_AlREADY = 1,
    }

    // The currency that an SDK payment is made in
    public enum CurrencyTypes
    {
        CURRENCY_TYPES_RMB = 0,
    }

    // The seek-hero columns, 1 to 16 (keys of ServantBagData.seek_hero_column_)
    public enum ServantTypes
    {
        SERVANT_TYPE_SEEK_HERO1 = 1,
        SERVANT_TYPE_SEEK_HERO16 = 16,
    }
}
