/*
 * Singleton loader for the animation resource config. BinCfgManager loads its bytes file,
 * OnDataLoaded reads it into the inherited ani_res_data_ map, and there is nothing extra to
 * prepare. GetAniList returns the animation entries for a resource id, or null when the id is
 * absent.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData;
using CoreSystem;
using Thrift.Protocol;

namespace GameObj.Configs
{
    public class AniResCfgHelper : AniResCfg, IBinCfgLoader
    {
        static AniResCfgHelper instance;

        public AniResCfgHelper()
        {

        }

        public static AniResCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AniResCfgHelper();
                }

                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/AniResCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        /// <summary>
        /// Writes the loaded data back out as Thrift binary bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            var buffer = new Thrift.Transport.TMemoryBuffer();
            var binaryProtocol = new Thrift.Protocol.TBinaryProtocol(buffer);
            Write(binaryProtocol);
            return buffer.GetBuffer();
        }

        public void Prepare()
        {

        }

        public List<AniResCfgData> GetAniList(int resID)
        {
            List<AniResCfgData> ret = null;
            ani_res_data_.TryGetValue(resID, out ret);
            return ret;
        }
    }
}
