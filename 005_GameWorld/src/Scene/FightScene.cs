/*
 * Combat scene that keeps each player's servants in the scene alongside the player. Adding a
 * player object also builds its fight and assist servants, and the fight servant in the lowest
 * slot below 100 with a valid config becomes the player's current servant. The player objects stay
 * hidden, cannot cast skills and are kept out of camp indexing. Only the current servant is active
 * and camp-indexed. Switching servants moves position, direction and sync targets from the old
 * servant to the new one. Leaving or changing scene goes to the server as an RPC, except in local
 * mode or when the player is dead. A disconnect during a live mission is retried about 3 seconds
 * later, driven from Update.
 */
using System;
using System.Collections.Generic;

using CoreSystem.Basis;
using CoreSystem.App;
using CoreSystem.Assistant;

using UnityEngine;

using GameCommon.Serialize;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using UserInterface.Basis;
using UserInterface.Common;
using UserInterface.Windows;
using UserInterface;
using GameSceneType = SceneTypes;

namespace GameWorld.Scene
{
	public class FightScene : GameSceneBase
	{
		/// <summary>
		/// Mission是否结束标志
		/// 由于Mission过程中 玩家还可能会死亡 在失败界面做抉择 所以有了这个标识 用于区分Mission结束前死亡和结束后死亡
		/// </summary>
		protected bool missionOverFlag = false;

		/// <summary>
		/// 重连的时间识
		/// </summary>
		private int reconnectTimeTick = -1;

		/// <summary>
		/// Whether a reconnect is waiting for reconnectTimeTick.
		/// </summary>
		private bool reconnectPending = false;

		/// <summary>
		/// 指副将的死亡计数
		/// </summary>
		private short localServantDeadCount = 0;

		public FightScene( int sceneID , SceneCfgDataHelper sceneCfg ) : base( sceneID , sceneCfg )
		{

		}

		/// <summary>
		/// Base queuing runs first, then the owner's servants are built. Servants queued by those
		/// builders come back through here but match neither player type, so there is no further
		/// recursion.
		/// </summary>
		public override void AddPreparingOjbect( BaseObject obj )
		{
			base.AddPreparingOjbect( obj );
			
			if ( obj is LocalPlayer )
			{
				CreateLocalPlayerServant( obj as LocalPlayer );
			}
			else if ( obj is OtherPlayer )
			{
				CreateOtherPlayerServants( obj as OtherPlayer );
			}

			if ( obj is LocalServant )
			{
				return;
			}

			if ( obj is OtherServant )
			{
				return;
			}
			
		}

		/// <summary>
		/// 将角色所有的副将加入场景
		/// </summary>
		public override void CreateLocalPlayerServant( LocalPlayer player )
		{
			ServantBagData bagData = player.FullPlayerData.servant_bag_data_;
			Map<sbyte , ServantRune> fightServants = bagData.fight_servant_guid_;

			// The total assist attributes are computed from every servant item in the bag before
			// any servant object is built.
			CalcFunctionHelper.Instance.CalcTotalAssistData( bagData.items_ , player.TotalAssistAttrs );

			Map<sbyte , ServantRune>.Enumerator enmu = fightServants.GetEnumerator( );
			// Starting at 100 lets any slot key below 100 win. Example: keys 2 and 0 leave the
			// slot-0 servant current. If every entry is skipped, or every key is 100 or more,
			// CurrServant becomes null.
			sbyte minIndex = 100;
			LocalServant actived = null;
			while ( enmu.MoveNext( ) )
			{
				KeyValuePair<sbyte , ServantRune> kv = enmu.Current;
				long guid = kv.Value.guid_;

				ServantItemData data = player.GetServantData( guid );
				if ( data == null )
				{
					DebugHelper.Log("出战的副将不存在:"+guid);
					continue;
				}

				ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg( data.class_id_ );
				if ( servantAttrCfg == null )
				{
					DebugHelper.Log("指定的副将配置不存在:"+data.class_id_);
					continue;
				}

				ServantInfo info = new ServantInfo( );

				// Fight servants copy the player's name, position, direction and camp so they
				// appear where the player stands; assist servants below get only id, camp and
				// scene.
				info.name_ = player.PlayerData.name_;
				info.pos_ = player.PlayerData.pos_;
				info.direction_ = player.PlayerData.direction_;
				info.camp_ = player.PlayerData.camp_;
				info.id_ = data.guid_;
				info.scene_id_ = sceneID;
				
				LocalServant servant = new LocalServant( info , data , player );
				servant.RoleID = servantAttrCfg.role_id_;
				servant.InitAiID();
				this.AddPreparingOjbect( servant );

				if ( kv.Key < minIndex )
				{
					minIndex = kv.Key;
					actived = servant;
				}

			}

			//将角色的当前激活副将指向位置为 minIndex的副将
			player.CurrServant = actived;

			Map<sbyte , ServantRune>.Enumerator assistServants = bagData.assist_servant_guid_.GetEnumerator( );
			while ( assistServants.MoveNext( ) )
			{
				long guid = assistServants.Current.Value.guid_;
				ServantItemData data = player.GetServantData( guid );
				if ( data == null )
				{
					DebugHelper.Log( "备战的副将不存在:" + guid );
					continue;
				}

				ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg( data.class_id_ );
				if ( servantAttrCfg == null )
				{
					DebugHelper.Log( "指定的副将配置不存在:" + data.class_id_ );
					continue;
				}

				ServantInfo info = new ServantInfo( );
				info.id_ = data.guid_;
				info.camp_ = player.PlayerData.camp_;
				info.scene_id_ = sceneID;

				LocalServant servant = new LocalServant( info , data , player );
				servant.RoleID = servantAttrCfg.role_id_;
				servant.InitAiID();
				this.AddPreparingOjbect( servant );

			}
		}

		/// <summary>
		/// Removes fight servants and then assist servants by guid, clearing CurrServant in
		/// between.
		/// </summary>
		public override void RemoveLocalPlayerServant( LocalPlayer player )
		{
			ServantBagData bagData = player.FullPlayerData.servant_bag_data_;
			Map<sbyte , ServantRune> fightServants = bagData.fight_servant_guid_;
			Map<sbyte , ServantRune>.Enumerator enmu = fightServants.GetEnumerator( );
			while ( enmu.MoveNext( ) )
			{
				long guid = enmu.Current.Value.guid_;

				RemoveServant( guid );
			}

			player.CurrServant = null;

			Map<sbyte , ServantRune>.Enumerator bakServants = bagData.assist_servant_guid_.GetEnumerator( );
			while ( bakServants.MoveNext( ) ) 
			{
				long bakServantGuid = bakServants.Current.Value.guid_;
				RemoveServant( bakServantGuid );
			}
		}

		/// <summary>
		/// 创建其它玩家(实际上是获取已经加载的指定副将)
		/// </summary>
		public override void CreateOtherPlayerServants( OtherPlayer player )
		{
			// The servant items are already loaded on the other player, so unlike the local case
			// there is no guid lookup, only a config check.
			CalcFunctionHelper.Instance.CalcTotalAssistData( player.OtherAssistServantList , player.TotalAssistAttrs );

			Map<sbyte , ServantItemData> fightServants = player.FightServantItems;
			Map<sbyte , ServantItemData> assistServants = player.AssistServantItems;

			Map<sbyte , ServantItemData>.Enumerator enmu = fightServants.GetEnumerator( );
			sbyte minIndex = 100;
			OtherServant actived = null;
			while ( enmu.MoveNext( ) )
			{
				ServantItemData data = enmu.Current.Value;
				ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg( data.class_id_ );
				if ( servantAttrCfg == null )
				{
					DebugHelper.Log( "指定的副将配置不存在:" + data.class_id_ );
					continue;
				}

				ServantInfo info = new ServantInfo( );

				info.name_ = player.PlayerData.name_;
				info.pos_ = player.PlayerData.pos_;
				info.direction_ = player.PlayerData.direction_;
				info.camp_ = player.PlayerData.camp_;
				info.id_ = data.guid_;
				info.scene_id_ = sceneID;

				OtherServant servant = new OtherServant( info , data , player );
				servant.RoleID = servantAttrCfg.role_id_;
				servant.InitAiID();
				this.AddPreparingOjbect( servant );

				if ( enmu.Current.Key < minIndex )
				{
					minIndex = enmu.Current.Key;
					actived = servant;
				}
			}
			player.CurrServant = actived;

			Map<sbyte , ServantItemData>.Enumerator assistServantsEnmu = assistServants.GetEnumerator( );
			while ( assistServantsEnmu.MoveNext( ) )
			{
				ServantItemData data = assistServantsEnmu.Current.Value;
				ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg( data.class_id_ );
				if ( servantAttrCfg == null )
				{
					DebugHelper.Log( "指定的副将配置不存在:" + data.class_id_ );
					continue;
				}

				ServantInfo info = new ServantInfo( );
				info.id_ = data.guid_;
				info.camp_ = player.PlayerData.camp_;
				info.scene_id_ = sceneID;

				OtherServant servant = new OtherServant( info , data , player );
				servant.RoleID = servantAttrCfg.role_id_;
				servant.InitAiID();
				this.AddPreparingOjbect( servant );
			}
		}

		public override void RemoveOtherPlayerServants( OtherPlayer player )
		{
			Map<sbyte , ServantItemData> fightServants = player.FightServantItems;
			Map<sbyte , ServantItemData > assistServants = player.AssistServantItems;
			Map<sbyte , ServantItemData>.Enumerator enmu = fightServants.GetEnumerator( );
			while ( enmu.MoveNext( ) )
			{
				ServantItemData data = enmu.Current.Value;
				RemoveServant( data.guid_ );
			}

			player.CurrServant = null;

			Map<sbyte , ServantItemData>.Enumerator bakServants = assistServants.GetEnumerator( );
			while ( bakServants.MoveNext( ) )
			{
				ServantItemData data = bakServants.Current.Value;
				RemoveServant( data.guid_ );
			}
		}

		/// <summary>
		/// The player object is hidden, cannot cast skills and is left out of camp indexing, so the
		/// player is represented in combat only by its servants.
		/// </summary>
		protected override bool DoAddPlayer( OtherPlayer player )
		{
			if ( !base.DoAddPlayer( player ) )
			{
				return false;
			}
			player.Show( false );

			player.AddLimit( LimitTypes.PLAY_SKILL );
			RemoveObjectCampIndex( player );
			return true;
		}

		/// <summary>
		/// 玩家下线对象的服务器玩家逻辑对象出现在这里
		/// </summary>
		/// <param name="servant"></param>
		/// <returns></returns>
		protected override bool DoAddServant( OfflineServant servant )
		{
			if ( !base.DoAddServant( servant ) )
			{
				return false;
			}

			// An offline servant is camp-indexed only if it arrives already active.
			if ( servant.Active )
			{
				SetObjectCampIndex( servant );
			}

			return true;
		}

		/// <summary>
		/// 玩家服务器玩家逻辑对象出现在这里
		/// </summary>
		/// <param name="servant"></param>
		/// <returns></returns>
		protected override bool DoAddServant( OtherServant servant )
		{
			if ( !base.DoAddServant( servant ) )
			{
				return false;
			}

			// Only the owner's current servant becomes active and camp-indexed, so this works only
			// if CurrServant is already set when the servant is added.
			if ( servant == servant.owner.CurrServant )
			{
				servant.Active = true;
				SetObjectCampIndex( servant );
			}

			return true;
		}

		protected override bool DoAddPlayer( LocalPlayer player )
		{
			if ( !base.DoAddPlayer( player ) )   //场景直接保存
			{
				return false;
			}

			player.Show( false );

			player.AddLimit( LimitTypes.PLAY_SKILL );
			RemoveObjectCampIndex( player );
			return true;
		}

		protected override bool DoAddServant( LocalServant servant )
		{
			if ( !base.DoAddServant( servant ) )
			{
				return false;
			}

			if ( servant == servant.owner.CurrServant )
			{
				servant.Active = true;
				SetObjectCampIndex( servant );
				// The local active servant's game object becomes the application's main role.
				AppInstance.mainRole = servant.Transform.gameObject;
			}

			return true;
		}

		/// <summary>
		/// The player's die events are detached and the player is destroyed before its servants are
		/// removed. Any player that is not a LocalPlayer is handled as an OtherPlayer.
		/// </summary>
		protected override void RemovePlayer( long id )
		{
			Player player = GetPlayer( id );
			if ( player == null )
			{
				return;
			}

			players.Remove( id );

			HeadTipsManager headTipsMgr = GetHeadTips( );
			if ( headTipsMgr != null )
			{
				headTipsMgr.CollectHeadTips( player.Transform.gameObject );
			}

			creatureInstanceIdxMap.Remove( player.GetInstanceID() );

			RemoveObjectCampIndex( player );

			player.DieEvent -= OnCreatureDie;
			player.DieTimeOutEvent -= OnCreatureDieTimeOut;
			player.Destroy( );
			if ( player is LocalPlayer )
			{
				RemoveLocalPlayerServant( player as LocalPlayer );
			}
			else
			{
				RemoveOtherPlayerServants( player as OtherPlayer );
			}
		}

		protected override void OnStartGame()
		{
			base.OnStartGame( );
			FullPlayerInfo playerData = GetRealLocalPlayer( ).FullPlayerData;
			// In local mode, or when the stored stage is PLAYER_DIE, the local player is made
			// host.
			if ( LocalPlayerCfgHelper.Instance.localMode || playerData.game_stage_ == (sbyte)PlayerGameStage.PLAYER_DIE )
			{
				SetHostPlayer( GetRealLocalPlayer( ).CreatureData.id_ );
			}

			UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>( );
			if ( win != null )
			{
				win.ResetClock( );
			}
		}

		/// <summary>
		/// 返回主城(玩家死亡或退出)
		/// </summary>
		public void ReturnTown()
		{
			// In local mode or when dead, the player respawns with full MP and moves to the town
			// scene directly; otherwise the server is asked to leave the room.
			FullPlayerInfo playerData = GetRealLocalPlayer( ).FullPlayerData;
			if ( LocalPlayerCfgHelper.Instance.localMode || playerData.game_stage_ == (sbyte)PlayerGameStage.PLAYER_DIE )
			{
				GetRealLocalPlayer( ).DoRespawn( RespawnRecoveryTypes.FULL_MP );
				World.Instance.ChangeScene( playerData.scene_id_, (sbyte)GameSceneType.TOWN );
				return;
			}

			GameServer.Instance.SendRpcCall("LeaveRoom");
		}

		public override void ChangeScene( short sceneNo )
		{
			GameServer.Instance.SendRpcCall( "EnterRoom" , sceneNo );
		}

        public override void ChangeScene(short sceneNo, int x, int y, double dir)
        {
            GameServer.Instance.SendRpcCall("EnterRoom", sceneNo, x, y, dir);
        }

		public override LocalServant GetActivedServant()
		{
			LocalPlayer player = GetRealLocalPlayer( );
			return (LocalServant)player.CurrServant;
		}

 		/// <summary>
 		/// If the target guid is not in the scene, nothing changes; otherwise oldServant is used
 		/// without a null check.
 		/// </summary>
 		public override void DoSwitchServant( Player player , long guid )
		{
			Servant oldServant = player.CurrServant;

			Servant realServant = GetServant( guid );
			if ( realServant == null )
			{
				return;
			}

			realServant.Show( true );
			realServant.Pos = oldServant.Pos;
			realServant.Direction = oldServant.Direction;
			realServant.IsPlaySpawnSkill = true;
			realServant.Active = true;
			realServant.IsPlaySpawnSkill = true;
			// Sync targets move to the new servant and are cleared from the old one, so they are
			// not held twice.
			realServant.PosSyncToCreature.AddRange( oldServant.PosSyncToCreature );
			oldServant.PosSyncToCreature.Clear( );

			player.CurrServant = realServant;
			// The new servant is indexed and re-entered before the old one is deactivated, hidden
			// and removed from the camp index.
			SetObjectCampIndex( realServant );

			realServant.ReEnterScene( );

			oldServant.Active = false;
			oldServant.Show( false );
			RemoveObjectCampIndex( oldServant );
			DebugHelper.Log("切换副将.");
		}

		public override void DoSummonServant( Servant existServant , long servantGuid , Vector3 targetPos )
		{
			Servant servant = GetServant( servantGuid );
			if ( servant == null )
			{
				return;
			}

			servant.PlayAssistSkill( existServant , targetPos );
		}

		public override void DoSummonLocalServant( long guid , Vector3 targetPos )
		{
			base.DoSummonLocalServant( guid , targetPos );
			UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>( );
			if ( win != null )
			{
				win.StartAssisSkillCD( guid );
			}
		}

		/// <summary>
		/// Only the deactivation of a local servant clears that servant's assist-skill mask on the
		/// HUD.
		/// </summary>
		public override void OnObjectActive( BaseObject obj , bool isActive )
		{
			base.OnObjectActive( obj , isActive );
			if ( isActive )
			{
				return;
			}

			if ( obj is LocalServant )
			{
				LocalServant servant = obj as LocalServant;
				UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>( );
				if ( win != null )
				{
					win.SetAssisSkillMask( servant.CreatureData.id_ , false );
				}
			}
		}

		/// <summary>
		/// Safe scenes always use the base behaviour.
		/// </summary>
		public override bool ShowWaitRspPanel( bool flag , float delaytime , string message )
		{
			if ( this is SafeScene )
			{
				return base.ShowWaitRspPanel( flag , delaytime , message );
			}

			// While the local player is alive and the mission is running, requests to show the
			// panel are swallowed and report true, and requests to hide it still pass to base.
			if ( GetRealLocalPlayer( ).IsAlive( ) && missionOverFlag == false )
			{
				if ( flag == false )
				{
					base.ShowWaitRspPanel( flag , delaytime , message );
					return true;
				}
				else
				{
					return true;
				}
			}

			return base.ShowWaitRspPanel( flag , delaytime , message );
		}

		/// <summary>
		/// 请求重新连接..
		/// </summary>
		/// <param name="message"></param>
		public override void RequestReconnect( string message )
		{
			// While alive and in mission, one reconnect is scheduled and later requests do not
			// move its deadline. Otherwise any pending retry is dropped and the base handles the
			// request at once.
			if ( GetRealLocalPlayer( ).IsAlive( ) && missionOverFlag == false )
			{
				if ( !reconnectPending )
				{
					reconnectPending = true;
					// The deadline may wrap. Example: with TickCount at int.MaxValue - 1000 the
					// deadline becomes int.MinValue + 1999, and at that moment the wrapped
					// difference in UpdateReconnect is -3000, so it waits the full 3000 ms.
					reconnectTimeTick = unchecked( System.Environment.TickCount + 3000 );

					DebugHelper.Log("连接断开,稍候将重连...");
				}

				return; 
			}
			else
			{
				reconnectPending = false;
				reconnectTimeTick = -1;
			}

			base.RequestReconnect( message );
		}

		public override void Update()
		{
			base.Update( );

			UpdateReconnect( );
		}

		private void UpdateReconnect()
		{
			int timeTick = System.Environment.TickCount;
			// TickCount can wrap negative, so the deadline is compared by wrapped difference.
			if ( reconnectPending && unchecked( timeTick - reconnectTimeTick ) >= 0 )
			{
				// The pending state is cleared before ReConnect, so a new disconnect request can
				// schedule a fresh retry.
				reconnectPending = false;
				reconnectTimeTick = -1;
				ReConnect( );
			}
		}

		/// <summary>
		/// Counts local servant deaths after the base handling; this class never resets the count,
		/// and GetLocalServantDeadCount reads it.
		/// </summary>
		protected override void OnLocalServantDie( LocalServant servant , BaseObjectInfo killer )
		{
			base.OnLocalServantDie( servant , killer );
			localServantDeadCount++;
		}

		internal short GetLocalServantDeadCount()
		{
			return localServantDeadCount;
		}
	}
}
