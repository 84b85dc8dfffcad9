// Thrift-generated form, written from its callers: the notices the game server sends, laid out as the NoticeConfig table.
public class MiscNoticeData : NoticeConfig
{
}
