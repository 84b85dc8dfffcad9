/*
 * Checks the wire and table formats without a server. A login request is written into a memory
 * buffer and read back through MsgHeader.GetMsg, and an ActivityCfg table is written to a buffer
 * and read into a new table. The second test writes a login reply field by field with the Thrift
 * protocol, so that it can add an unknown field, a field of the wrong type and a cut end.
 */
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
            // This is above the 32-bit range, so the account id must come back as a full 64-bit
            // value; the platform id is negative for the same kind of range check.
            sent.body_.account_id_ = 1L << 40;
            sent.body_.cd_key_ = "KEY";
            sent.body_.platform_id_ = -3;
            sent.Serialize(new SerializeArchiveWriter(new TBinaryProtocol(packet)));

            var got = new MsgRequestValiLoginCA();
            Assert.True(MsgHeader.GetMsg(packet, ref got));
            Assert.Equal(MsgRequestValiLoginCA.opCode, got.GetOpCode());
            Assert.Equal(sent.body_.ToString(), got.body_.ToString());
            // GetMsg reads from the same buffer that was written, so a size of 0 shows that every
            // written byte was consumed.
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
            // Only the live bytes are compared, taken from the backing array from ReadPos for Size
            // bytes.
            Assert.Equal(new byte[] { 9, 8, 7 }, back.activity_list_.GetBuffer()[back.activity_list_.ReadPos..(back.activity_list_.ReadPos + back.activity_list_.Size)]);
            Assert.True(back.open_time_.ContainsKey(2));
        }

        /// <summary>
        /// A login reply as a newer server may send it: a field the client does not know and a
        /// known field under another wire type are skipped, the rest is read; cut short, the
        /// packet is refused, which OnLoginRsp relies on to drop it.
        /// </summary>
        [Fact]
        public void ReplyReaderSkipsUnknownAndMistypedFieldsAndRefusesCutPackets()
        {
            var packet = new TMemoryBufferEx();
            var p = new TBinaryProtocol(packet);
            // The opcode goes first as an I32, then the body struct, in the order GetMsg reads
            // them.
            p.WriteI32(MsgLoginRespone.opCode);
            p.WriteStructBegin(new TStruct("LoginResponeGC"));
            p.WriteFieldBegin(new TField("added_later", TType.List, 99));
            p.WriteListBegin(new TList(TType.String, 1));
            p.WriteString("later");
            p.WriteListEnd();
            p.WriteFieldEnd();
            p.WriteFieldBegin(new TField("result_", TType.I32, 1));
            // 206 is written, yet 0 is expected later, because result_ is read under another wire
            // type, skipped, and left at its default.
            p.WriteI32(206);
            p.WriteFieldEnd();
            var account = new AccountInfo();
            account.account_id_ = 77;
            p.WriteFieldBegin(new TField("account_info_", TType.Struct, 2));
            account.Write(p);
            p.WriteFieldEnd();
            p.WriteFieldStop();
            p.WriteStructEnd();
            // A copy of just the written bytes, so that the cut variant below can slice from the
            // end.
            byte[] bytes = packet.GetBuffer()[packet.ReadPos..(packet.ReadPos + packet.Size)];

            var msg = new MsgLoginRespone();
            Assert.True(MsgHeader.GetMsg(new TMemoryBufferEx(bytes), ref msg));
            Assert.Equal(0, msg.body_.result_);
            Assert.Equal(77, msg.body_.account_info_.account_id_);

            var cut = new MsgLoginRespone();
            // Dropping the last three bytes removes the reply's closing field stop, and GetMsg
            // returns false.
            Assert.False(MsgHeader.GetMsg(new TMemoryBufferEx(bytes[..^3]), ref cut));

            // A list header that counts more tasks than follow fails at the first missing one.
            var tasks = new TMemoryBufferEx();
            var t = new TBinaryProtocol(tasks);
            t.WriteFieldBegin(new TField("task_list_", TType.List, 1));
            // Only the field and list headers are written, so reading the first of the
            // int.MaxValue elements runs past the end of the buffer.
            t.WriteListBegin(new TList(TType.Struct, int.MaxValue));
            Assert.Throws<TTransportException>(() => new TaskList().Read(new TBinaryProtocol(tasks)));
        }
    }
}
