/*
 * Loads the treasure box configuration from its binary file into the inherited fields through
 * Read, and writes it back with ToBytes. Prepare does nothing, so the data is used as Read leaves
 * it.
 */
using System.Runtime.CompilerServices;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
namespace GameObj.Configs
{
public class TreasureBoxCfgHelper : TreasureBoxCfg, IBinCfgLoader
{
    //TreasureBox
    private static TreasureBoxCfgHelper instance = null;
    public TreasureBoxCfgHelper() { }

    /// <summary>
    /// Built on first access and never replaced, since there is no setter.
    /// </summary>
    public static TreasureBoxCfgHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TreasureBoxCfgHelper();
            }
            return instance;
        }
    }

    // ---------------------初始化----------------- //
    public void Load()
    {
        BinCfgManager.Load("DataConfig/TreasureBoxCfg.bytes", this);
    }

    public void OnDataLoaded(byte[] bytes)
    {
        Read(BinCfgManager.GetProtocol(bytes));
    }

    public byte[] ToBytes()
    {
        TMemoryBuffer buf = new TMemoryBuffer();
        TBinaryProtocol protocol = new TBinaryProtocol(buf);
        Write(protocol);
        return buf.GetBuffer();
    }

    // 构造完成后整理一下数据
    public void Prepare()
    {
    }
    // -------------------结束------------------- //
}

}
