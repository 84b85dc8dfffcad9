// Thrift-generated form, written from its callers: a monster is an NPC with no fields of its own
public class MonsterInfo : NpcInfo
{
  public MonsterInfo() {
  }
}
