/*
 * Declares message classes for login, character creation, naming and deletion, plus update,
 * broadcast, ranking, shop and Hegemony messages. Each class derives from MsgHeader, owns one
 * body_ of a Thrift type, and computes a static opCode with MsgHeader.MakeOpCode from three
 * integers; most hand that code to the base constructor. Serialize runs MsgHeader's own Serialize
 * before passing body_ to the archive through HandleThirft, so header fields come before the body.
 * No two classes here pass the same three arguments to MakeOpCode.
 */
using GameCommon.Net;
using GameCommon;

namespace GameData.NetMsgDef
{
	//
	// <param name="account_id">用户账号</param>
	// <param name="target_server">目标要登入的World Server ID</param>
	// 
	public class MsgLoginRequest : MsgHeader
	{
		/// <summary>
		/// Allocated with the message, so Serialize never starts from a null body. HandleThirft
		/// takes it by ref and so may assign a different instance; read body_ after Serialize
		/// rather than holding an earlier reference to it.
		/// </summary>
		public LoginRequestCG body_ = new LoginRequestCG();
		
		/// <summary>
		/// The static opCode is initialized before the type is first used, so its value is ready
		/// here even though the field is declared after the constructor.
		/// </summary>
		public MsgLoginRequest() : base(opCode) {}
		
		/// <summary>
		/// Public and not readonly, so assigning to it changes the code that every MsgLoginRequest
		/// created afterwards passes to MsgHeader. The arguments (1, 1, 2) pair with (2, 1, 3) on
		/// MsgLoginRespone.
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(1, 1, 2);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			// The header goes through the archive first and the body second. Reversing these two
			// calls would change the order of fields in the archive for anything that expects the
			// header ahead of the body.
			base.Serialize(ar);
			// The type argument has to be exactly body_'s declared type, because C# requires a ref
			// argument's variable type to match the parameter type.
			ar.HandleThirft<LoginRequestCG>(ref body_);
		}
	}

	//
	// <param name="obj_id">角色的ID</param>
	// 
	public class MsgLogoutRequest : MsgHeader
	{
		public LogoutRequest body_ = new LogoutRequest();
		
		public MsgLogoutRequest() : base(opCode) {}
		
		/// <summary>
		/// Unlike the other login requests, no reply class in this file uses the next third
		/// argument, 5.
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(1, 1, 4);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LogoutRequest>(ref body_);
		}
	}

	//
	// <param name="result">登录结果结果：0：成功，1：账户验证失败，2：登录超时，3：服务器错误，4：服务器故障或者后台维护中，5：版本错误，6：重复登录</param>
	// <param name="error_msg">居于错误信息</param>
	// 
	public class MsgLoginRespone : MsgHeader
	{
		public LoginResponeGC body_ = new LoginResponeGC();
		
		public MsgLoginRespone() : base(opCode) {}
		
		/// <summary>
		/// Each login reply in this file keeps the middle argument 1 and uses one more than its
		/// request's third argument: here 3 against MsgLoginRequest's 2.
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(2, 1, 3);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginResponeGC>(ref body_);
		}
	}

	//
	// <param name="nickname">角色姓名</param>
	// <param name="gender">角色性别</param>
	// <param name="character">角色性格</param>
	// <param name="class">角色职业</param>
	// <param name="portrait">角色头像</param>
	// 
	public class MsgLoginCreatePlayerRequestCG : MsgHeader
	{
		public LoginCreatePlayerRequestCG body_ = new LoginCreatePlayerRequestCG();
		
		public MsgLoginCreatePlayerRequestCG() : base(opCode) {}
		
		/// <summary>
		/// Its reply, MsgLoginCreatePlayerResponeGC, uses (2, 1, 7).
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(1, 1, 6);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginCreatePlayerRequestCG>(ref body_);
		}
	}

	/// <summary>
	/// Carries a GenRandNameRequestCG body. MsgGenRandNameResponeGC below pairs with it as (2, 1,
	/// 11) against the (1, 1, 10) here.
	/// </summary>
	public class MsgGenRandNameRequestCG : MsgHeader
	{
		public GenRandNameRequestCG body_ = new GenRandNameRequestCG();
		
		public MsgGenRandNameRequestCG() : base(opCode) {}
		
		public static int opCode = MsgHeader.MakeOpCode(1, 1, 10);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<GenRandNameRequestCG>(ref body_);
		}
	}

	//
	// <param name="result">创建角色结果：0：成功，-1：角色名已经存在，-2：该账户已经达到最大角色数量，-3：未知错误</param>
	// 
	public class MsgLoginCreatePlayerResponeGC : MsgHeader
	{
		public LoginCreatePlayerResponeGC body_ = new LoginCreatePlayerResponeGC();
		
		public MsgLoginCreatePlayerResponeGC() : base(opCode) {}
		
		/// <summary>
		/// Declared before the name and servant classes whose third arguments are lower or higher,
		/// so third arguments in this file do not follow declaration order; 7 here follows the 6 of
		/// MsgLoginCreatePlayerRequestCG.
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(2, 1, 7);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginCreatePlayerResponeGC>(ref body_);
		}
	}

	//
	// <param name="nickname">返回随机姓名</param>
	// 
	public class MsgGenRandNameResponeGC : MsgHeader
	{
		public GenRandNameResponeGC body_ = new GenRandNameResponeGC();
		
		public MsgGenRandNameResponeGC() : base(opCode) {}
		
		public static int opCode = MsgHeader.MakeOpCode(2, 1, 11);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<GenRandNameResponeGC>(ref body_);
		}
	}

	/// <summary>
	/// Carries a LoginSelectFirstServantRequestCG body. Its reply below uses third argument 9
	/// against the 8 here.
	/// </summary>
	public class MsgLoginSelectFirstServantRequestCG : MsgHeader
	{
		public LoginSelectFirstServantRequestCG body_ = new LoginSelectFirstServantRequestCG();
		
		public MsgLoginSelectFirstServantRequestCG() : base(opCode) {}
		
		public static int opCode = MsgHeader.MakeOpCode(1, 1, 8);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginSelectFirstServantRequestCG>(ref body_);
		}
	}

	//
	// <param name="result">选择首次arm结果：0：成功，1：该角色已经进行过想选择过，2：Servant 与 Player不匹配, 3: 未知错误</param>
	// 
	public class MsgLoginSelectFirstServantResponeGC : MsgHeader
	{
		public LoginSelectFirstServantResponeGC body_ = new LoginSelectFirstServantResponeGC();
		
		public MsgLoginSelectFirstServantResponeGC() : base(opCode) {}
		
		public static int opCode = MsgHeader.MakeOpCode(2, 1, 9);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginSelectFirstServantResponeGC>(ref body_);
		}
	}

	//
	// <param name="nickname">角色姓名</param>
	// 
	public class MsgLoginDeletePlayerRequestCG : MsgHeader
	{
		public LoginDeletePlayerRequestCG body_ = new LoginDeletePlayerRequestCG();
		
		public MsgLoginDeletePlayerRequestCG() : base(opCode) {}
		
		/// <summary>
		/// 13 skips 12, which no message with middle argument 1 uses in this file; the reply below
		/// takes 14.
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(1, 1, 13);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginDeletePlayerRequestCG>(ref body_);
		}
	}

	//
	// <param name="result">删除角色结果：0：成功，-1：角色不存在，-2：角色名不匹配，-3：未知错误</param>
	// <param name="nickname">删除的角色姓名</param>
	// 
	public class MsgLoginDeletePlayerResponeGC : MsgHeader
	{
		public LoginDeletePlayerResponeGC body_ = new LoginDeletePlayerResponeGC();
		
		public MsgLoginDeletePlayerResponeGC() : base(opCode) {}
		
		public static int opCode = MsgHeader.MakeOpCode(2, 1, 14);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginDeletePlayerResponeGC>(ref body_);
		}
	}

	//
	// <param name="name">角色姓名</param>
	// 
	public class MsgLoginPlayerDisconnectGC : MsgHeader
	{
		public LoginPlayerDisconnectGC body_ = new LoginPlayerDisconnectGC();
		
		public MsgLoginPlayerDisconnectGC() : base(opCode) {}
		
		/// <summary>
		/// No request class in this file pairs with this one. Third argument 15 follows the delete
		/// reply's 14 and has no (1, 1, 14) partner.
		/// </summary>
		public static int opCode = MsgHeader.MakeOpCode(2, 1, 15);
		public override void Serialize(ISerializeArchiveBase ar)
		{
			base.Serialize(ar);
			ar.HandleThirft<LoginPlayerDisconnectGC>(ref body_);
		}
	}

    //聊天广播系统消息
    public class MsgMiscBroadCastChatMessageGC : MsgHeader
    {
        public MiscBroadcastChatMsg body_ = new MiscBroadcastChatMsg();

        public MsgMiscBroadCastChatMessageGC() : base(opCode) { }

        /// <summary>
        /// Misc messages share the middle argument 8 and Hegemony messages share 9. Third arguments
        /// are assigned out of declaration order, so scan all of them before choosing one for a new
        /// class.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 8, 44);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscBroadcastChatMsg>(ref body_);
        }
    }

    /// <summary>
    /// Carries MiscUpdatePlayerSelfLookingData under (2, 8, 11). The full-data variant
    /// MsgMiscUpdatePlayerSelfLookingAllDataGC sits next to it at (2, 8, 12) with a different body
    /// type.
    /// </summary>
    public class MsgMiscUpdatePlayerSelfLookingDataGC : MsgHeader
    {
        public MiscUpdatePlayerSelfLookingData body_ = new MiscUpdatePlayerSelfLookingData();

        public MsgMiscUpdatePlayerSelfLookingDataGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 11);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscUpdatePlayerSelfLookingData>(ref body_);
        }
    }

    //通知活动改变
    public class MsgMiscActivityChangeGC : MsgHeader
    {
        public MiscActivityChange body_ = new MiscActivityChange();

        /// <summary>
        /// The static field of this class is spelled OpCode, not opCode, so any code that refers to
        /// it must use that spelling.
        /// </summary>
        public MsgMiscActivityChangeGC() : base(OpCode) { }
        public static int OpCode = MsgHeader.MakeOpCode(2, 8, 19);

        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);

            ar.HandleThirft<MiscActivityChange>(ref body_);
        }
    }

    //包裹数据变化
    public class MsgMiscBagDataChangeGC : MsgHeader
    {
        public MiscBagDataChange body_ = new MiscBagDataChange();

        public MsgMiscBagDataChangeGC() : base(opCode) { }

        /// <summary>
        /// The bag, equip, servant and learned-skill change messages use the consecutive third
        /// arguments 15, 16, 17 and 18.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 8, 15);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscBagDataChange>(ref body_);
        }
    }

    //装备数据变化
    public class MsgMiscEquipDataChangeGC : MsgHeader
    {
        public MiscEquipDataChange body_ = new MiscEquipDataChange();

        public MsgMiscEquipDataChangeGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 16);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscEquipDataChange>(ref body_);
        }
    }

    //家仆数据变化
    public class MsgMiscServantDataChangeGC : MsgHeader
    {
        public MiscServantDataChange body_ = new MiscServantDataChange();

        public MsgMiscServantDataChangeGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 17);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscServantDataChange>(ref body_);
        }
    }

    //玩家已学技能数据变化
    public class MsgMiscLearnedSkillChangeGC : MsgHeader
    {
        public MiscLearnedSkillChange body_ = new MiscLearnedSkillChange();

        public MsgMiscLearnedSkillChangeGC() : base(opCode) {}

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 18);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscLearnedSkillChange>(ref body_);
        }
    }

    //战斗单位内战改变信息
    public class MsgMiscCreatureADHChanges : MsgHeader
    {
        public MiscCreatureADHChange body_ = new MiscCreatureADHChange();

        public MsgMiscCreatureADHChanges() : base(opCode) { }

        /// <summary>
        /// 21 follows the 20 used by MsgMiscAutoMissionChanges further down.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 8, 21);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscCreatureADHChange>(ref body_);
        }
    }

    //玩家天赋数据
    public class MsgMiscLearnedTalentChange : MsgHeader
    {
        public MiscLearnedTalentChange body_ = new MiscLearnedTalentChange();

        public MsgMiscLearnedTalentChange() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 25);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscLearnedTalentChange>(ref body_);
        }
    }

    //发送家仆雇佣数据
    public class MsgMiscServantEmployLibUpdates : MsgHeader
    {
        public MiscServantEmployUpdateSG body_ = new MiscServantEmployUpdateSG();

        public MsgMiscServantEmployLibUpdates() : base(opCode) { }

        /// <summary>
        /// 22 here and 23 on MsgMiscServantEmployRspMsgGC are the two servant-employ codes.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 8, 22);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscServantEmployUpdateSG>(ref body_);
        }
    }

    //角色数据
    public class MsgMiscUpdatePlayerSelfLookingAllDataGC : MsgHeader
    {
        public MiscUpdatePlayerSelfLookingAllDataSG body_ = new MiscUpdatePlayerSelfLookingAllDataSG();

        public MsgMiscUpdatePlayerSelfLookingAllDataGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 12);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscUpdatePlayerSelfLookingAllDataSG>(ref body_);
        }
    }

    //自动任务信息改变
    public class MsgMiscAutoMissionChanges : MsgHeader
    {
        public MiscAutoMissionChange body_ = new MiscAutoMissionChange();

        public MsgMiscAutoMissionChanges() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 20);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscAutoMissionChange>(ref body_);
        }
    }

    //通知服务器客户端收到脏数据包
    public class MsgMiscBroadCastDirtyFlagUpdateToPlayer : MsgHeader
    {
        public MiscBroadCastDirtyFlagUpdate body_ = new MiscBroadCastDirtyFlagUpdate();

        public MsgMiscBroadCastDirtyFlagUpdateToPlayer() : base() { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 26);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscBroadCastDirtyFlagUpdate>(ref body_);
        }
    }

    //广播消息
    public class MsgMiscBroadCastMessage : MsgHeader
    {
        public MiscBroadCastMessage body_ = new MiscBroadCastMessage();

        public MsgMiscBroadCastMessage() : base() { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 27);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscBroadCastMessage>(ref body_);
        }
    }

    //天赋升级信息
    public class MsgMiscTalentLevelUpInfo : MsgHeader
    {
        public MiscTalentLevelUpInfo body_ = new MiscTalentLevelUpInfo();

        public MsgMiscTalentLevelUpInfo() : base(opCode) { }

        /// <summary>
        /// This is the only Misc class here that passes 1 as the first argument; every other Misc
        /// and Hegemony class passes 2.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(1, 8, 35);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscTalentLevelUpInfo>(ref body_);
        }
    }

    //SM_SHOP_INFO 商店信息消息
    public class MsgMiscShopInfoGC : MsgHeader
    {
        public MiscShopInfo body_ = new MiscShopInfo();

        public MsgMiscShopInfoGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 36);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscShopInfo>(ref body_);
        }
    }

    //购买跟踪变化
    public class MsgMiscPurchaseTrackChangeGC : MsgHeader
    {
        public MiscPurchaseChange body_ = new MiscPurchaseChange();

        public MsgMiscPurchaseTrackChangeGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 37);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscPurchaseChange>(ref body_);
        }
    }

    //排行列表
    public class MsgMiscRankListGC : MsgHeader
    {
        /// <summary>
        /// Carries RankList. The related MsgMiscRankDetailDataGC below uses (2, 8, 30) with a
        /// RankServantsDataRsp body.
        /// </summary>
        public RankList body_ = new RankList();

        public MsgMiscRankListGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 33);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<RankList>(ref body_);
        }
    }

    public class MsgMiscRankDetailDataGC : MsgHeader
    {
        public RankServantsDataRsp body_ = new RankServantsDataRsp();

        public MsgMiscRankDetailDataGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 30);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<RankServantsDataRsp>(ref body_);
        }
    }

    //充值數據
    public class MsgMiscRechargeDatatGC : MsgHeader
    {
        public MiscRechargeData body_ = new MiscRechargeData();

        public MsgMiscRechargeDatatGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 40);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscRechargeData>(ref body_);
        }
    }

    //跨服PVP战斗数据
    public class MsgMiscHegemonyEnterSceneGC : MsgHeader
    {
        public MiscHegemonyFightData body_ = new MiscHegemonyFightData();

        public MsgMiscHegemonyEnterSceneGC() : base(opCode) { }

        /// <summary>
        /// The Hegemony messages in this file use third arguments 7, 16, 17, 20 and 26. Misc
        /// classes reuse 16, 17, 20 and 26, but with middle argument 8, so the full triples still
        /// differ.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 9, 17);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscHegemonyFightData>(ref body_);
        }
    }

    //跨服PVP数据变化
    public class MsgMiscHegeMonyChangeGC : MsgHeader
    {
        public MiscHegemonyUpdateData body_ = new MiscHegemonyUpdateData();

        public MsgMiscHegeMonyChangeGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 9, 16);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscHegemonyUpdateData>(ref body_);
        }
    }

    //等待确认匹配请求
    public class MsgMiscHegemonyConfirmMatchGC : MsgHeader
    {
        /// <summary>
        /// Carries MiscHegemonyData under (2, 9, 7), the lowest Hegemony third argument in this
        /// file.
        /// </summary>
        public MiscHegemonyData body_ = new MiscHegemonyData();

        public MsgMiscHegemonyConfirmMatchGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 9, 7);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscHegemonyData>(ref body_);
        }
    }

    //广播公告到客户端
    public class MsgMiscNoticeDataGC : MsgHeader
    {
        public MiscNoticeData body_ = new MiscNoticeData();

        public MsgMiscNoticeDataGC() : base(opCode) { }

        /// <summary>
        /// 46 here and 47 on MsgMiscConstSystemMsgGC are the highest Misc third arguments in this
        /// file.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 8, 46);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscNoticeData>(ref body_);
        }
    }

    //跨服PVP全数据同步
    public class MsgMiscHegemonyDataSyncGC : MsgHeader
    {
        public MiscHegemonyDataSync body_ = new MiscHegemonyDataSync();

        public MsgMiscHegemonyDataSyncGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 9, 20);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscHegemonyDataSync>(ref body_);
        }
    }

    //发送常见的系统消息
    public class MsgMiscConstSystemMsgGC : MsgHeader
    {
        public MiscConstSystemMsg body_ = new MiscConstSystemMsg();

        public MsgMiscConstSystemMsgGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 47);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscConstSystemMsg>(ref body_);
        }
    }

    //跨服XPVP排行数据
    public class MsgMiscHegemonyRankingDataMsgGC : MsgHeader
    {
        public MiscHegemonyRankingData body_ = new MiscHegemonyRankingData();

        public MsgMiscHegemonyRankingDataMsgGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 9, 26);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscHegemonyRankingData>(ref body_);
        }
    }

    //发送家仆雇佣返回结果
    public class MsgMiscServantEmployRspMsgGC : MsgHeader
    {
        public MiscServantEmployRsp body_ = new MiscServantEmployRsp();

        public MsgMiscServantEmployRspMsgGC() : base(opCode) { }

        public static int opCode = MsgHeader.MakeOpCode(2, 8, 23);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscServantEmployRsp>(ref body_);
        }
    }

    //发送商品信息
    public class MsgMiscSendCommodityInfoMsgGC : MsgHeader
    {
        public MiscCommodityInfoMsg body_ = new MiscCommodityInfoMsg();

        public MsgMiscSendCommodityInfoMsgGC() : base(opCode) { }

        /// <summary>
        /// 38 lies between the 36 and 37 of MsgMiscShopInfoGC and MsgMiscPurchaseTrackChangeGC and
        /// the 40 of MsgMiscRechargeDatatGC; 39 is unused in this file.
        /// </summary>
        public static int opCode = MsgHeader.MakeOpCode(2, 8, 38);
        public override void Serialize(ISerializeArchiveBase ar)
        {
            base.Serialize(ar);
            ar.HandleThirft<MiscCommodityInfoMsg>(ref body_);
        }
    }
    
}
