using GameCommon;
using GameCommon.Net;
using GameData.NetMsgDef;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Tests
{
    public class GameDataTests
    {
        [Fact]
        public void MessageAndConfigTableRoundTrip()
        {
            var packet = new TMemoryBufferEx();
            var sent = new MsgRequestValiLoginCA();
            sent.body_.account_name_ = "player1";
            sent.body_.account_id_ = 1L << 40;
            sent.body_.cd_key_ = "KEY";
            sent.body_.platform_id_ = -3;
            sent.Serialize(new SerializeArchiveWriter(new TBinaryProtocol(packet)));

            var got = new MsgRequestValiLoginCA();
            Assert.True(MsgHeader.GetMsg(packet, ref got));
            Assert.Equal(MsgRequestValiLoginCA.opCode, got.GetOpCode());
            Assert.Equal(sent.body_.ToString(), got.body_.ToString());
            Assert.Equal(0, packet.Size);

            var table = new ActivityCfg();
            var row = new ActivityCfgData();
            row.activity_id_ = 7;
            row.name_ = "sign in";
            row.cd_interval_ = -5;
            row.activity_list_.Reset(new byte[] { 9, 8, 7 }, 0, 3);
            row.open_time_[2] = new OpenTime();
            table.datas_[7] = row;
            var file = new TMemoryBuffer();
            table.Write(new TBinaryProtocol(file));

            var read = new ActivityCfg();
            read.Read(new TBinaryProtocol(new TMemoryBufferEx(file.GetBuffer())));
            ActivityCfgData back = read.datas_[7];
            Assert.Equal("sign in", back.name_);
            Assert.Equal(-5, back.cd_interval_);
            Assert.Equal(new byte[] { 9, 8, 7 }, back.activity_list_.GetBuffer()[back.activity_list_.ReadPos..(back.activity_list_.ReadPos + back.activity_list_.Size)]);
            Assert.True(back.open_time_.ContainsKey(2));
        }
    }
}
