/*
 * Handles hero deaths and the end of a PVP match. When a fighting servant dies, the scene searches
 * its owner's fight slots for another living servant and plays the switch skill onto the first one
 * found. If none is left, it reports CheckMissionComplete to the server: false for the local side,
 * true for the other side. OnPvpOver closes the scene once, shows the result tips and starts the
 * HUD activity clock.
 */
using System;
using CoreSystem.Basis;
using GameData;
using GameObj.Interfaces;
using GameObj;
using GameObj.Configs;
using UserInterface.Windows;
using UserInterface.Basis;

namespace GameWorld.Scene
{
    public class PvpScene : MissionScene
    {
        public PvpScene(int sceneID, SceneCfgDataHelper sceneCfg) :
            base(sceneID, sceneCfg)
        {
        }

        /// <summary>
        /// Left empty and does not call base, so no camp is set up here.
        /// </summary>
        public override void InitPlayerCamp(Player player)
        {
        }

        protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            //主角reset到1秒
            servant.DoDie(killer, 10, RespawnTypes.RESPAWNTYPE_NS_1000MS, RespawnRecoveryTypes.RESPAWNRECOVERYTYPE_NS_FULL);

            // The dying servant's id is used to skip it in the slot scan below.
            long acutalServantId = servant.CreatureData.id_;

            LocalPlayer plr = GetRealLocalPlayer();

            long lastAliveServantId = 0;

            Map<sbyte, ServantRune> servants = plr.FullPlayerData.servant_bag_data_.fight_servant_guid_;

            Map<sbyte, ServantRune>.Enumerator iter = servants.GetEnumerator();


            // Scans the slots in map order and stops at the first servant that is not the dying
            // one, is present in the scene and is still alive. A value of 0 means none was found.
            while (iter.MoveNext())
            {
                if (acutalServantId == iter.Current.Value.guid_)
                {
                    continue;
                }

                LocalServant runeServant = GetLocalServant(iter.Current.Value.guid_);
                if (null == runeServant || !runeServant.IsAlive())
                    continue;

                lastAliveServantId = iter.Current.Value.guid_;
                break;
            }

            if (lastAliveServantId != 0)
            {
                // Only the local path flushes the player's switch cooldown before switching. The
                // other-player path below does not.
                plr.FlushSwitchCD();
                servant.PlaySwitchSkill(true, lastAliveServantId);
                return;
            }
            else
            {
                // Set only when no other hero is alive: the fight is lost, and the server hears it.
                plr.IsAllServantDie = true;
                GameServer.Instance.SendRpcCall("CheckMissionComplete", false);
            }
        }

        protected override void OnOtherServantDie(OtherServant servant, BaseObjectInfo killer)
        {
            // Base handling runs first here, whereas the local-death override does not call base.
            base.OnOtherServantDie(servant, killer);
            long lastAliveServantId = 0;

            long acutalServantId = servant.CreatureData.id_;

            OtherPlayer plr = servant.owner;

            Map<sbyte, ServantItemData> servants = plr.FightServantItems;

            Map<sbyte, ServantItemData>.Enumerator iter = servants.GetEnumerator();

            while (iter.MoveNext())
            {
                if (acutalServantId == iter.Current.Value.guid_)
                {
                    continue;
                }

                OtherServant runeServant = GetOtherServant(iter.Current.Value.guid_);
                if (null == runeServant || !runeServant.IsAlive())
                    continue;

                lastAliveServantId = iter.Current.Value.guid_;
                break;
            }

            if (lastAliveServantId != 0)
            {
                servant.PlaySwitchSkill(true, lastAliveServantId);
                return;
            }
            // The other side has no living hero left: the fight is won, and the server hears it.
            GameServer.Instance.SendRpcCall("CheckMissionComplete", true);
        }

        public void OnPvpOver(long winner_id, Map<long, PvpPlayerRewardInfo> rewardLst)
        {
            
            // Guards against a second call, so the tips and the clock start only once per match.
            if (this.sceneStage == SceneStageTypes.OVER)//竟技已结束 不继续显示PVP结束提示
                return;

            this.sceneStage = SceneStageTypes.OVER;
            PvpPlayerRewardInfo info;
            String nm = "";
            bool hasWinnerInfo = rewardLst.TryGetValue(winner_id, out info);
            // nm stays empty when the winner has no reward entry, so the tip shows no name.
            if(hasWinnerInfo)
            {
                nm = ", 胜利者[" + info.name_ + "] ";
            }
            
            if (winner_id == GetRealLocalPlayer().PlayerData.id_)
            {
                FlyTipsWindow.PushFlyTips("PVP战斗结束" + nm + ".");
                // The points tip is shown only when the player has a reward entry.
                if (hasWinnerInfo)
                    FlyTipsWindow.PushFlyTips("You Win!!! 小伙发挥得不错!你获得了" + info.pvp_point_.ToString() + "点积分！");
            }
            else
            {
                FlyTipsWindow.PushFlyTips("PVP战斗结束" + nm + ".");
                // This branch reads the local player's entry directly, so rewardLst must contain
                // it.
                FlyTipsWindow.PushFlyTips("看来没发挥好啊! 你个撸Sir!只获得了" + rewardLst[GetRealLocalPlayer().PlayerData.id_].pvp_point_.ToString() + "点积分！");
            }
            UnsafeHUDWindow window = UIManager.Window<UnsafeHUDWindow>();
            window.StartActivityClock(5);
        }

        public override void DoSwitchLocalServant(long guid)
        {
            base.DoSwitchLocalServant(guid);
        }
    }
}
