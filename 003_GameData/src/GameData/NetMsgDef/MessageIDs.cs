/*
 * Defines one message class per opcode, each pairing the MsgHeader base with one Thrift body
 * object, plus two lazily created object pools. Each message class computes its opcode once, in a
 * static field, through MsgHeader.MakeOpCode and passes it to the base constructor, so every
 * instance's header carries its class's code. Serialize has the base class handle the header first
 * and then hands the body to the archive's HandleThirft by reference, so the header always comes
 * before the body in the archive. The message classes here don't reference MsgPool or
 * SceneOperationPool.
 */
using GameCommon.Net;
using GameCommon.Pool;
using GameCommon;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace GameData.NetMsgDef
{
    /// <summary>
    /// The opcode field, constructor, body field and Serialize override here set the pattern that
    /// every message class in this file repeats, changing only the opcode arguments and the body
    /// type.
    /// </summary>
    public class MsgMiscSendDoubleSplitInfoMsgGC : MsgHeader
    {
        /// <summary>
        /// Computed once, when the class is first initialised. The constructor reads it again for
        /// each new instance, so an instance carries whatever value the field holds at that moment.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2,8,39);
        public MsgMiscSendDoubleSplitInfoMsgGC() : base(opCode)
        {
        }
        /// <summary>
        /// Created by a field initializer, which C# runs before the MsgHeader constructor, so a new
        /// message never has a null body.
        /// </summary>
        public MiscDoubleSplitMsg body_ = new MiscDoubleSplitMsg();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            // Header first, then body. Reading and writing must use this same order, or every body
            // field would be taken from the wrong position.
            base.Serialize(ar);
            // The ref parameter lets the archive store a different object into body_. The type
            // argument tells HandleThirft which Thrift struct it is handling.
            ar.HandleThirft<MiscDoubleSplitMsg>(ref body_);
        }
    }

    /// <summary>
    /// The 2,8 opcodes for email run 55, 56, 57, 58, 59 and 61; no class in this file uses 2,8,60.
    /// </summary>
    public class MsgMiscGetCommonEmailGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,55);
        public MsgMiscGetCommonEmailGC() : base(opCode)
        {
        }
        public InformReceiveEmailBC body_ = new InformReceiveEmailBC();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<InformReceiveEmailBC>(ref body_);
        }
    }

    public class MsgMiscSendEmailResultGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,56);
        public MsgMiscSendEmailResultGC() : base(opCode)
        {
        }
        public SendEmailInfoResult body_ = new SendEmailInfoResult();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SendEmailInfoResult>(ref body_);
        }
    }

    public class MsgMiscReceiveEmailListGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,57);
        public MsgMiscReceiveEmailListGC() : base(opCode)
        {
        }
        public EmailInfoListData body_ = new EmailInfoListData();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<EmailInfoListData>(ref body_);
        }
    }

    public class MsgMiscAddOrUpdateEmailGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,58);
        public MsgMiscAddOrUpdateEmailGC() : base(opCode)
        {
        }
        public AddOrUpdateEmail body_ = new AddOrUpdateEmail();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<AddOrUpdateEmail>(ref body_);
        }
    }

    public class MsgMiscSendEmailBodyGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,59);
        public MsgMiscSendEmailBodyGC() : base(opCode)
        {
        }
        public GetEmailInfoBodyDataRsp body_ = new GetEmailInfoBodyDataRsp();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<GetEmailInfoBodyDataRsp>(ref body_);
        }
    }

    public class MsgMiscDeleteEmailResultGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,61);
        public MsgMiscDeleteEmailResultGC() : base(opCode)
        {
        }
        public DeleteEmailInfoDataResponse body_ = new DeleteEmailInfoDataResponse();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<DeleteEmailInfoDataResponse>(ref body_);
        }
    }

    /// <summary>
    /// In this file the first MakeOpCode argument is 1 on every class whose name ends in CG or
    /// Request and 2 on every class ending in GC or Respone. CA and AC classes use 17 and 18.
    /// </summary>
    public class MsgLogFirstPassMissionCG : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,16,9);
        public MsgLogFirstPassMissionCG() : base(opCode)
        {
        }
        public LogFirstPassMissionInfo body_ = new LogFirstPassMissionInfo();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<LogFirstPassMissionInfo>(ref body_);
        }
    }

    /// <summary>
    /// A process-wide ObjectPool reached through Instance.
    /// </summary>
    public class MsgPool : ObjectPool
    {
        static MsgPool instance;
        public MsgPool()
        {}
        /// <summary>
        /// Creates the pool on the first read and returns that same object after that. The
        /// constructor is public, so a pool made with new is a separate object from this one.
        /// </summary>
        public static MsgPool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MsgPool();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Pairs with MsgScenePlayerEnterSceneRespone, whose opcode differs in both the first and the
    /// third arguments: (1,12,39) here, (2,12,40) there. The back-to-role-select pair (37, 38) and
    /// the change-scene pair (41, 42) follow the same step.
    /// </summary>
    public class MsgScenePlayerEnterSceneRequest : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,12,39);
        public MsgScenePlayerEnterSceneRequest() : base(opCode)
        {
        }
        public ScenePlayerEnterSceneRequest body_ = new ScenePlayerEnterSceneRequest();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerEnterSceneRequest>(ref body_);
        }
    }

    public class MsgScenePlayerEnterSceneRespone : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,40);
        public MsgScenePlayerEnterSceneRespone() : base(opCode)
        {
        }
        public ScenePlayerEnterSceneResponeGC body_ = new ScenePlayerEnterSceneResponeGC();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerEnterSceneResponeGC>(ref body_);
        }
    }

    public class MsgScenePlayerBackToRoleSelectRequest : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,12,37);
        public MsgScenePlayerBackToRoleSelectRequest() : base(opCode)
        {
        }
        public ScenePlayerBackToRoleSelectRequest body_ = new ScenePlayerBackToRoleSelectRequest();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerBackToRoleSelectRequest>(ref body_);
        }
    }

    public class MsgScenePlayerBackToRoleSelectRespone : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,38);
        public MsgScenePlayerBackToRoleSelectRespone() : base(opCode)
        {
        }
        public ScenePlayerBackToRoleSelectRespone body_ = new ScenePlayerBackToRoleSelectRespone();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerBackToRoleSelectRespone>(ref body_);
        }
    }

    public class MsgScenePlayerChangeSceneRequest : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,12,41);
        public MsgScenePlayerChangeSceneRequest() : base(opCode)
        {
        }
        public ScenePlayerChangeSceneRequest body_ = new ScenePlayerChangeSceneRequest();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerChangeSceneRequest>(ref body_);
        }
    }

    public class MsgScenePlayerChangeSceneRespone : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,42);
        public MsgScenePlayerChangeSceneRespone() : base(opCode)
        {
        }
        public ScenePlayerChangeSceneResponeGC body_ = new ScenePlayerChangeSceneResponeGC();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerChangeSceneResponeGC>(ref body_);
        }
    }

    /// <summary>
    /// (1,12,44) has no response class among these messages.
    /// </summary>
    public class MsgScenePlayerSceneInitComplete : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,12,44);
        public MsgScenePlayerSceneInitComplete() : base(opCode)
        {
        }
        public ScenePlayerSceneInitComplete body_ = new ScenePlayerSceneInitComplete();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerSceneInitComplete>(ref body_);
        }
    }

    /// <summary>
    /// Together with MsgCreatureLeaveAoiGC (2,4,2), these are the only opcodes here whose second
    /// argument is 4.
    /// </summary>
    public class MsgPlayerEnterAoi : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,4,1);
        public MsgPlayerEnterAoi() : base(opCode)
        {
        }
        public PlayerEnterAoi body_ = new PlayerEnterAoi();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<PlayerEnterAoi>(ref body_);
        }
    }

    public class MsgCreatureLeaveAoiGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,4,2);
        public MsgCreatureLeaveAoiGC() : base(opCode)
        {
        }
        public CreatureLeaveAoi body_ = new CreatureLeaveAoi();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<CreatureLeaveAoi>(ref body_);
        }
    }

    public class MsgSceneOperationCG : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,12,53);
        public MsgSceneOperationCG() : base(opCode)
        {
        }
        public SceneOperation body_ = new SceneOperation();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SceneOperation>(ref body_);
        }
    }

    /// <summary>
    /// Same second and third arguments as MsgSceneOperationCG (12,53); only the first differs.
    /// Because both carry a SceneOperation body, a body object can be assigned from one message to
    /// the other.
    /// </summary>
    public class MsgSceneOperationGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,53);
        public MsgSceneOperationGC() : base(opCode)
        {
        }
        public SceneOperation body_ = new SceneOperation();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SceneOperation>(ref body_);
        }
    }

    public class MsgSceneRpcCallCG : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(1,12,54);
        public MsgSceneRpcCallCG() : base(opCode)
        {
        }
        public SceneRpcCallCG body_ = new SceneRpcCallCG();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SceneRpcCallCG>(ref body_);
        }
    }

    /// <summary>
    /// Shares 12,54 with MsgSceneRpcCallCG, but unlike the scene-operation pair the two directions
    /// carry different body types.
    /// </summary>
    public class MsgSceneRpcCallGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,54);
        public MsgSceneRpcCallGC() : base(opCode)
        {
        }
        public SceneRpcCallGC body_ = new SceneRpcCallGC();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SceneRpcCallGC>(ref body_);
        }
    }

    public class MsgScenePvpOverGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,56);
        public MsgScenePvpOverGC() : base(opCode)
        {
        }
        public ScenePvpOver body_ = new ScenePvpOver();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePvpOver>(ref body_);
        }
    }

    public class MsgSceneMissionRewardGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,58);
        public MsgSceneMissionRewardGC() : base(opCode)
        {
        }
        public SceneMissionReward body_ = new SceneMissionReward();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SceneMissionReward>(ref body_);
        }
    }

    public class MsgSceneMissionScoresGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,60);
        public MsgSceneMissionScoresGC() : base(opCode)
        {
        }
        public SceneMissionScores body_ = new SceneMissionScores();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<SceneMissionScores>(ref body_);
        }
    }

    /// <summary>
    /// The only message here whose body field isn't named body_.
    /// </summary>
    public class MsgSceneMissionRenewScoreGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,61);
        public MsgSceneMissionRenewScoreGC() : base(opCode)
        {
        }
        /// <summary>
        /// Has no initializer, so it starts as null, unlike the bodies of the other classes. Any
        /// object it holds comes from a caller's assignment or through the ref in Serialize.
        /// </summary>
        public MissionScoreInfo score_;
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MissionScoreInfo>(ref score_);
        }
    }

    public class MsgScenePlayerMatchInstanceSuccessGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,12,28);
        public MsgScenePlayerMatchInstanceSuccessGC() : base(opCode)
        {
        }
        public ScenePlayerMatchInstanceSuccess body_ = new ScenePlayerMatchInstanceSuccess();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ScenePlayerMatchInstanceSuccess>(ref body_);
        }
    }

    public class MsgMiscServantSeekHeroRspGC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,8,24);
        public MsgMiscServantSeekHeroRspGC() : base(opCode)
        {
        }
        public MiscServantSeekHeroRsp body_ = new MiscServantSeekHeroRsp();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscServantSeekHeroRsp>(ref body_);
        }
    }

    /// <summary>
    /// Built exactly like MsgPool, but its instance field is separate, so the two pools never share
    /// objects.
    /// </summary>
    public class SceneOperationPool : ObjectPool
    {
        static SceneOperationPool instance;
        public SceneOperationPool()
        {}
        /// <summary>
        /// Creates the pool on the first read and returns that same object after that. A pool built
        /// with the public constructor is a separate object.
        /// </summary>
        public static SceneOperationPool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SceneOperationPool();
                }
                return instance;
            }
        }
    }

    public class MsgVersionCheckRequest : MsgHeader
    {
        /// <summary>
        /// (1,0,0) and its response (2,0,0) are the only opcodes here whose last two arguments are
        /// both 0.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(1,0,0);
        public MsgVersionCheckRequest() : base(opCode)
        {
        }
        public MessageVersionCheckRequest body_ = new MessageVersionCheckRequest();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MessageVersionCheckRequest>(ref body_);
        }
    }

    public class MsgVersionCheckRespone : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(2,0,0);
        public MsgVersionCheckRespone() : base(opCode)
        {
        }
        public MessageVersionCheckRespone body_ = new MessageVersionCheckRespone();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MessageVersionCheckRespone>(ref body_);
        }
    }

    /// <summary>
    /// Request and answer carry the same RequestServersList type. Their opcodes differ in the first
    /// argument (17 vs 18) and in the third (1 vs 2).
    /// </summary>
    public class MsgRequestServersListCA : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(17,0,1);
        public MsgRequestServersListCA() : base(opCode)
        {
        }
        public RequestServersList body_ = new RequestServersList();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<RequestServersList>(ref body_);
        }
    }

    public class MsgRequestServersListAC : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(18,0,2);
        public MsgRequestServersListAC() : base(opCode)
        {
        }
        public RequestServersList body_ = new RequestServersList();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<RequestServersList>(ref body_);
        }
    }

    public class MsgRequestValiLoginCA : MsgHeader
    {
        /// <summary>
        /// The third argument, 14, equals AccountServerMsgIDs.REQ_LOGIN_CHECK_REQ.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(17,17,14);
        public MsgRequestValiLoginCA() : base(opCode)
        {
        }
        public ValiLogin body_ = new ValiLogin();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ValiLogin>(ref body_);
        }
    }

    public class MsgRequestValiLoginRspAC : MsgHeader
    {
        /// <summary>
        /// The third argument, 16, equals AccountServerMsgIDs.REQ_LOGIN_CHECK_RSP.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(18,17,16);
        public MsgRequestValiLoginRspAC() : base(opCode)
        {
        }
        public ValiLoginRsp body_ = new ValiLoginRsp();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ValiLoginRsp>(ref body_);
        }
    }

    /// <summary>
    /// Carries the same ValiLogin body as MsgRequestValiLoginCA, so the two messages differ only in
    /// opcode: 15 here, equal to AccountServerMsgIDs.REQ_REGISTER_CDKEY_REQ.
    /// </summary>
    public class MsgRequestRegisterCDKeyCA : MsgHeader
    {
        public static int opCode = MsgHeader.MakeOpCode(17,17,15);
        public MsgRequestRegisterCDKeyCA() : base(opCode)
        {
        }
        public ValiLogin body_ = new ValiLogin();
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<ValiLogin>(ref body_);
        }
    }
}
