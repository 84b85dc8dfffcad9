/*
 * Loads attack, defense and HP entries per NPC class from a Thrift binary file and returns the
 * entry for a class id.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
	public class NpcAttDefHpHelper : NpcAttDefHp, IBinCfgLoader
	{
		private static NpcAttDefHpHelper instance;

		public NpcAttDefHpHelper ()
		{
		}
		public static NpcAttDefHpHelper Instance 
        {
			get
            {
			    if(instance == null)
                    instance = new NpcAttDefHpHelper();

                return instance;
			}

			// The setter lets another object replace the shared instance; setting null makes the
			// next get create a fresh, empty one.
			set
            {
				instance = value;
			}
		}

		public AttDefHp Get(short npc_class_id)
		{
			AttDefHp d = null;
			// A missing class id leaves d null.
			npc_attdefhp.TryGetValue(npc_class_id, out d);
			return d;
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/NpcAttDefHpLib.bytes", this);
        }

		public void OnDataLoaded(byte[] bytes)
		{
		    Read(BinCfgManager.GetProtocol(bytes));
		}

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public void Prepare()
        {
        }

	}
}
