/*
 * Mission scene that runs one configured activity. InitActivity reads the activity config and the
 * local player's status for it, builds the handler matching the configured type (ActivityJBP or
 * ActivityDefend, any other type throws), and then finishes loading the scene. NPC creation,
 * rewards, scene changes and uninitialisation are all forwarded to that handler, so activity must
 * be set before those hooks run. When a local servant dies, control passes to the next living
 * fight servant; if there is none, all servants are flagged dead and the death window opens.
 */
using System;
using CoreSystem.Assistant;
using CoreSystem.App;
using CoreSystem.Basis;

using UserInterface.Basis;
using UserInterface.Windows;

using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;
using GameWorld.Activity;

namespace GameWorld.Scene
{
	class ActivityScene : MissionScene
	{
		public ActivityBase activity = null;
		ActivityNpcGenerator activityNpcGenerator = new ActivityNpcGenerator( );
		ActivityStatus status = null;
		ActivityCfgDataHelp cfg = null;

		public ActivityScene( int sceneID , SceneCfgDataHelper sceneCfg )
			: base( sceneID , sceneCfg )
		{
			// do nothing
		}

		public void AcitivitySceneLoaded()
		{
			// The stage is set before the activity hooks run, so they see WAITCONFIRM.
			sceneStage = SceneStageTypes.WAITCONFIRM;

			activity.OnAcitivitySceneLoaded( );
			activity.OnLocalPlayerServantInit( );

			Map<short , TrapCfgHelper> trapCfgs = sceneCfg.trapCfgs;
			trapCfgs.Begin( );
			while ( trapCfgs.Next( ) )
			{
				Npc npc = npcGenerator.CreateTrap( trapCfgs.Value );
				if ( npc != null )
				{
					AddPreparingOjbect( npc );
				}
			}
			// This calls the parent's OnSceneLoaded directly, because this class's own override
			// does not. The parent's load work therefore runs only from here, after the activity
			// and its traps exist.
			base.OnSceneLoaded( );
		}

		public ActivityType GetActitityType()
		{
			return (ActivityType)cfg.data.activity_type_;
		}

		/// <summary>
		/// Does not call base. It only sets the stage and resets the HUD anger display to 0; the
		/// real load finishes in AcitivitySceneLoaded.
		/// </summary>
		public override void OnSceneLoaded()
		{
			sceneStage = SceneStageTypes.WAITCONFIRM;
			UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>( );
			if ( win != null )
			{
				win.OnAngerChange( 0 );
			}
		}

		protected override void OnSceneNpcCreate()
		{
			activity.OnSceneNpcCreate( );
		}

		/// <summary>
		/// Lets the activity fall back to the parent's default NPC spawning, since this class's
		/// override hands NPC creation to the activity.
		/// </summary>
		public void OnBaseSceneNpcCreate()
		{
			base.OnSceneNpcCreate( );
		}

		/// <summary>
		/// Rebuilds the generator from the scene's spawn list and creates every NPC at the given
		/// level instead of the default one.
		/// </summary>
		public void OnSceneNpcCreateWithLevel( short level )
		{
			npcGenerator.Init( sceneCfg.GetNpcSpawns( ) );
			Map<long , Npc> npcs = npcGenerator.CreateAllWithLevel( level , CountSkillEffects );
			npcs.Begin( );
			while ( npcs.Next( ) )
			{
				AddPreparingOjbect( npcs.Value );
			}
		}

		public override void OnMissionReward()
		{
			ShowWaitRspPanel( false );
			activity.OnMissionReward( );
		}

		public bool InitActivity( short activityID )
		{
			cfg = ActivityCfgHelper.Instance.Get( activityID );
			if ( cfg == null )
			{
				throw new Exception( "没有指定的活动配置." );
			}

			// The player's stored state for this activity is passed to the handler built below.
			status = World.Instance.RealLocalPlayer.GetActivityComponent( ).GetActivityInfo( ).activity_info[activityID];
			switch ( (ActivityType)cfg.data.activity_type_ )
			{
				case ActivityType.ACT_JBP:
					{
						activity = new ActivityJBP( this , activityNpcGenerator , npcGenerator , status , CountSkillEffects );
						break;
					}

				case ActivityType.ACT_DEFEND:
					{
						activity = new ActivityDefend( this , activityNpcGenerator , npcGenerator , status , CountSkillEffects );
						break;
					}

				default:
					{
						throw new Exception( "错误活动类型" );
					}
			}
			// The handler must be initialised before AcitivitySceneLoaded, which calls its load
			// and servant-init hooks.
			activity.OnInitActivity( );

			AcitivitySceneLoaded( );
			return true;
		}

		protected override void OnStartGame()
		{
			// Start is skipped, including base.OnStartGame, until an activity exists and the scene
			// has reached PREPAREEFFECT.
			if ( activity == null )
			{
				return;
			}

			if ( sceneStage != SceneStageTypes.PREPAREEFFECT )
			{
				return;
			}

			PrepareActivety( );
			
			base.OnStartGame( );
		}

		protected void PrepareActivety()
		{
			if ( activity != null )
			{
				activity.OnInitialize( );
				// Each creature already in the scene is prepared after the activity's own
				// OnInitialize.
				ForEachCreature( ( creature , parameters ) =>
				{
					activity.PrepareCreature( creature );
				} );
			}
		}

		public override void ChangeScene( short sceneNo )
		{
			activity.ChangeScene( sceneNo );
		}

		public void StartActivityOver( long time )
		{
			UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>( );
			win.StartActivityClock( time );
		}

		public override bool Uninitialize( PrevScenePrepareingObjsHandler handler , int newSceneID )
		{
			activity.OnUnIntialize( );
			return base.Uninitialize( handler , newSceneID );
		}

		protected override void OnLocalServantDie( LocalServant servant , BaseObjectInfo killer )
		{
			// Does not call base. The servant dies with a 10-second timer, a local respawn and
			// full recovery, and then a replacement is searched for.
			DFActivityMainWindow.isEnterDefend = false;

			servant.DoDie( killer , 10.0f , RespawnTypes.LOCAL_RESPAWN , RespawnRecoveryTypes.FULL );

			long nextGuid = 0;
			long guid = servant.CreatureData.id_;
			LocalPlayer player = GetRealLocalPlayer( );
			Map<sbyte , ServantRune> fightServants = player.FullPlayerData.servant_bag_data_.fight_servant_guid_;
			Map<sbyte , ServantRune>.Enumerator enmu = fightServants.GetEnumerator( );
			// Picks the first other fight servant, in map order, that is present and alive.
			// Example: slots holding the dying guid A, a dead B and a living C select C. A
			// nextGuid of 0 means no replacement was found.
			while ( enmu.MoveNext( ) )
			{
				if ( guid == enmu.Current.Value.guid_ )
				{
					continue;
				}

				LocalServant localServant = GetLocalServant( enmu.Current.Value.guid_ );
				if ( localServant == null || !localServant.IsAlive( ) )
				{
					continue;
				}

				nextGuid = enmu.Current.Value.guid_;
				break;
			}

			if ( nextGuid != 0 )
			{
				player.FlushSwitchCD( );
				servant.PlaySwitchSkill( true , nextGuid );
			}
			else
			{
				player.IsAllServantDie = true;
				DFActivityDieWindow.isSafe = false;
				UIManager.Show<DFActivityDieWindow>( );
			}
		}

		public void AddNpcs()
		{
			if ( activity == null )
			{
				return;
			}
			
			// Only NPCs among this frame's added objects are passed to the activity.
			for ( int i = 0; i < frameAddObjects.Count; i++ )
			{
				BaseObject obj = frameAddObjects[i];
				if ( obj is Npc )
				{
					activity.OnAddNpc( (Creature)obj );
				}
			}
		}

		public void ProcessMoneyAdd( long willNum , long curNum )
		{
			// Only gains are shown. For example, willNum 150 and curNum 100 add 50 to the HUD,
			// while a zero or negative difference does nothing.
			long add = willNum - curNum;
			UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>( );
			if ( add > 0 )
			{
				win.AddMoney( add );
			}
		}
	}
}
