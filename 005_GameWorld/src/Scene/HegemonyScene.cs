/*
 * Runs a hegemony mission scene whose defenders come from server data: one NPC per building,
 * offline copies of the defending player's servants grouped by batch, the NPCs each servant
 * brings, and the scene's traps. The server data and the level load can arrive in either order.
 * InitHegemonyScene stores the data but places objects only when the stage is WAITCONFIRM, which
 * OnSceneLoaded sets before replaying any stored call. Every placed object is queued as a
 * preparing object, and base.OnSceneLoaded runs only after placing. Servant batches are later
 * activated by PutDefendServant and checked by isBatchOfflineServantDie, while mission completion
 * is sent to the server through the CheckMissionComplete RPC.
 */
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.Scene
{
    internal class HegemonyScene : MissionScene
    {
        /// <summary>
        /// Server data kept by InitHegemonyScene so OnSceneLoaded can replay the placing; while it
        /// is null, OnStartGame does nothing.
        /// </summary>
        private HegemonyFullData hegemony_data_ = null;
        /// <summary>
        /// Comes with the server data and stays -1 until InitHegemonyScene runs; GetGenPos widens
        /// it to short.
        /// </summary>
        private sbyte gen_pos_ = -1;
        private SceneNpcSpawnBatch server_npc_ = null;
        /// <summary>
        /// Offline servants keyed by the batch id from their building's servant gen config; a list
        /// is created on its batch's first add.
        /// </summary>
        protected Map<int, System.Collections.Generic.List<Servant>> hegemony_servants = new Map<int, System.Collections.Generic.List<Servant>>();

        public HegemonyScene(int sceneID, SceneCfgDataHelper sceneCfg) : base(sceneID, sceneCfg)
        {
        }

        public override void OnSceneLoaded()
        {
            // Setting the stage before the replay lets InitHegemonyScene pass its WAITCONFIRM
            // check.
            sceneStage = SceneStageTypes.WAITCONFIRM;
            // The server's placing may have come while the level loaded; it is done now.
            if (hegemony_data_ != null)
            {
                InitHegemonyScene(hegemony_data_, server_npc_, gen_pos_);
            }
        }

        protected override void OnStartGame()
        { 
                    
            // Start waits until the server data has come and the scene is at PREPAREEFFECT; at any
            // other stage the call has no effect.
            if( hegemony_data_ == null )
                return;

            if (sceneStage != SceneStageTypes.PREPAREEFFECT)
                return;

            if (UIManager.Window<HegemonyWindow>() != null)
                UIManager.Window<HegemonyWindow>().Hide();

            base.OnStartGame();
            
        }

        /// <summary>
        /// Reactivates every offline servant in the given batch, already in the scene since its load
        /// (OtherServant.OnInitComplete), so it takes its camp playing its spawn skill; an unknown
        /// batch id does nothing.
        /// </summary>
        public void PutDefendServant(int id)
        {
            System.Collections.Generic.List<Servant> li = null;
            if (hegemony_servants.TryGetValue(id, out li))
            {
                // Entries added through AddOfflineServant are OfflineServant objects, so the cast
                // in this loop holds for them.
                foreach (OfflineServant offlineServant in li)
                {
                    offlineServant.Active = true;
                    SetObjectCampIndex(offlineServant);
                    offlineServant.PlaySpawnSkill(true);
                }
            }
        }

        public short GetGenPos()
        {
            return gen_pos_;
        }

        /// <summary>
        /// True when no servant of the batch is alive. For example, a batch with one dead and one
        /// living servant gives false. An unknown batch id or an empty list also gives true.
        /// </summary>
        public bool isBatchOfflineServantDie(int batch_id)
        {
            System.Collections.Generic.List<Servant> li = null;
            if (hegemony_servants.TryGetValue(batch_id, out li))
            {
                foreach (Servant s in li)
                {
                    if (s.IsAlive())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override void SetMissionCompleted(bool isPassed)
        {
            // Rather than completing locally, shows the wait panel and sends the
            // CheckMissionComplete RPC to the server.
            ShowWaitRspPanel(true);
            GameServer.Instance.SendRpcCall("CheckMissionComplete", true);
        }

        protected void AddOfflineServant(int batchID, OfflineServant servant)
        {
            System.Collections.Generic.List<Servant> li = null;
            // The list is created on demand; the servant is also queued with AddPreparingOjbect,
            // so it is placed along with the other scene objects.
            if (!hegemony_servants.TryGetValue(batchID, out li))
            {
                li = new System.Collections.Generic.List<Servant>();
                hegemony_servants[batchID] = li;
            }
            li.Add(servant);

            AddPreparingOjbect(servant);
        }

        public void InitHegemonyScene(HegemonyFullData data, SceneNpcSpawnBatch server_npc, sbyte gen_pos)
        {
            gen_pos_ = gen_pos;
            hegemony_data_ = data;
            server_npc_ = server_npc;
            // Before the level has loaded (OnSceneLoaded) the placing waits for it.
            if (sceneStage != SceneStageTypes.WAITCONFIRM)
            {
                return;
            }

            sceneStage = SceneStageTypes.WAITCONFIRM;

            // Each building gives one defence NPC, generated from the building id and level at the
            // building's spawn config and flagged ServerGen.
            foreach( var build in hegemony_data_.builds_)
            {
                HegemonyBuildCfgData build_cfg_data = HegemonyCfgHelper.Instance.build_data_[build.Key];
                NpcClassData npc_cfg_data = HegemonyCfgHelper.Instance.GenBuildNpc(build.Key, build.Value.level_);
                BuildProduceData build_produce_data = build_cfg_data.level_data_[build.Value.level_];
                NpcSpawnCfg npc_spawn_cfg = HegemonyCfgHelper.Instance.GetBuildSpawn(build.Key);
                Npc defend_npc = npcGenerator.CreateNpcByData(CountSkillEffects, npc_cfg_data, npc_spawn_cfg);
                defend_npc.ServerGen = true;
                AddPreparingOjbect(defend_npc);

                foreach( var servant in build.Value.defend_servants_)
                {
                    // servant.Key selects the placement (position, direction, camp and batch) from
                    // the building's servant_gen_ table; the servant carries the defending
                    // player's name.
                    HegemonyServantGenCfgData s_gen_cfg_data = build_cfg_data.servant_gen_[servant.Key];
                    ServantInfo info = new ServantInfo();
                    info.name_ = hegemony_data_.player_name_;
                    info.pos_ = s_gen_cfg_data.pos_;
                    info.direction_ = s_gen_cfg_data.direction_;
                    info.camp_ = s_gen_cfg_data.camp_;
                    info.id_ = servant.Value.guid_;
                    OfflineServant offline_servant = new OfflineServant(info, servant.Value, build_produce_data, null);
                    offline_servant.batch_id_ = s_gen_cfg_data.batch_id_;
                    offline_servant.SetAi(ServantCfgHelper.Instance.GetAI(servant.Value.classid_));
                    AddOfflineServant(s_gen_cfg_data.batch_id_, offline_servant);

                    // Configs are generated at the servant's level. Each config is resolved
                    // through server_npc.npcs_ by its batch id into server orgs, and one NPC is
                    // created per org. Before each creation, the org's AI and org id and the
                    // servant's level are written onto the same cfg object.
                    System.Collections.Generic.List<NpcSpawnCfg> npcs = HegemonyCfgHelper.Instance.GenNpcSpawnCfg(s_gen_cfg_data.npcs_gen_, servant.Value.level_);
                    for (int i = 0; i < npcs.Count; ++i)
                    {
                        NpcSpawnCfg cfg = npcs[i];
                        System.Collections.Generic.List<SceneNpcSpawnOrg> org_list = server_npc.npcs_[cfg.batch_id_];
                        for (int j = 0; j < org_list.Count; ++j)
                        {
                            SceneNpcSpawnOrg org = org_list[j];
                            NpcClassData class_data = NpcCfgHelper.Instance.Get(org.class_id_);
                            if (class_data == null)
                            {
                                CoreSystem.Assistant.DebugHelper.Log(org.class_id_ + "NpcClassData not found");
                            }
                            cfg.ai_id_ = org.ai_id_;
                            cfg.org_id_ = org.org_id_;
                            cfg.level_ = servant.Value.level_;
                            Npc n = npcGenerator.CreateNpcByData(CountSkillEffects, class_data, cfg);
                            AddPreparingOjbect(n);
                        }
                    }
                }
            }

            // Traps from the scene config are added after all defenders; a trap that comes back
            // null is skipped.
            Map<short, TrapCfgHelper> it_trap = sceneCfg.trapCfgs;
            it_trap.Begin();
            while( it_trap.Next())
            {
                Npc trap = npcGenerator.CreateTrap(it_trap.Value);
                if (trap == null)
                    continue;
                AddPreparingOjbect(trap);
            }
            // The base load step runs only now, after every defender and trap has been queued.
            base.OnSceneLoaded();
        }

    protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            DFActivityMainWindow.isEnterDefend = false;
            // The dying servant is killed with no respawn.
            servant.DoDie(killer, 10.0f, RespawnTypes.NoRespawn, RespawnRecoveryTypes.SpawnPoint);
            long targetId = 0;
            long curID = servant .CreatureData.id_;

            LocalPlayer player = GetRealLocalPlayer();
            Map<sbyte, ServantRune> servants = player.FullPlayerData.servant_bag_data_.fight_servant_guid_;
            // Finds the first other fighting servant that is still present and alive locally; its
            // guid becomes the switch target.
            foreach (var m in servants)
            {
                //替补
                if (curID == m.Value.guid_)
                    continue;
                LocalServant target = GetLocalServant(m.Value.guid_);
                if (target == null || !target.IsAlive())
                    continue;
                targetId = m.Value.guid_;
                break;
            }
            // With a target, the switch cooldown is reset and the dying servant plays its switch
            // skill toward it. With none, the player is marked as having lost all servants and the
            // server is asked to check completion.
            if (targetId !=0)
            {
                player.FlushSwitchCD();
                servant.PlaySwitchSkill(true, targetId);
            }
            else
            {
                player.IsAllServantDie = true;
                DFActivityDieWindow.isSafe = false;
                GameServer.Instance.SendRpcCall("CheckMissionComplete", true);
            }
        }
    }
}
