/*
 * Holds the client-side handlers for server responses and notifications, grouped by feature:
 * activities, bag, mail, equipment growth, hegemony, player growth and payment, scenes and
 * missions, the mystery shop, servants, the shop, skills and tasks. Each Init...Rpc method
 * registers one group of static handlers with an IEventPoolMgr. Every handler gets the server's
 * values as a positional object array, checks its length, converts each slot with Convert, and
 * then shows tips, edits local player data, raises dirty or update flags, opens or closes windows
 * through UIManager, or notifies GuideManager. The class keeps no state of its own; shared state
 * lives in World.Instance, DataProvider and static window fields.
 */
using System;
using CoreSystem.App;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using TaskTypes = Data.TaskTypes;
using NoteErrorNO = ErrorNoDefs;
using GuidEventTypes = GuideTriggerType;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using GameWorld.Activity;
using GameWorld.Scene;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;


namespace GameWorld.RpcHandler
{
    /// <summary>
    /// 服务器回调库
    /// </summary>
    class RpcHandlerPool
    {
        /// <summary>
        /// Does nothing: every other member of the class is static, so the handlers are reached
        /// through the type and an instance carries no state.
        /// </summary>
        public RpcHandlerPool()
        {

        }

        /// <summary>
        /// Registers the activity group with the given pool: add and enter results, the activity
        /// panel, the JBP silver payout, VIP level gifts, and activation-code exchange and
        /// generation. Each entry is a method group with the shared (EventParams, params object[])
        /// handler signature.
        /// </summary>
        static public void InitActivityRpc(IEventPoolMgr pool)
        {
            pool.Add(OnAddActivity);
            pool.Add(EnterActivity);
            pool.Add(ShowActivityPanelRsp);
            pool.Add(ActivityJBPSilverRsp);
            pool.Add(VipBuyLevelGiftRsp);
            pool.Add(CDKeyExchangeRsp);
            pool.Add(CDKeyGenerateRsp);
        }


        //CDKey兑换结果
        static public void CDKeyExchangeRsp(EventParams runParams, params object[] parameters)
        {
            // Slot 0 is the server's result code; with an empty array there is nothing to report,
            // so the handler returns without any tip.
            if(parameters.Length < 1)
            {
                return;
            }

            // Convert.ToInt16 throws OverflowException for values outside -32768..32767 and
            // FormatException for a non-numeric string, so a malformed code leaves as an exception
            // instead of reaching the default tip.
            short err_code = Convert.ToInt16(parameters[0]);

            // Code 0 is success: it shows the success tip and closes ActivationCodeInputWindow.
            // Each known CDKey error code maps to its own tip and leaves the input window open so
            // the player can retry.
            switch (err_code)
            {
                case 0:
                    FlyTipsWindow.PushFlyTips("兑换成功!");
                    UIManager.Hide<ActivationCodeInputWindow>();
                    break;
                // The enum members are cast to int to serve as case labels on a short; a constant
                // int converts to short only when it fits, so each of these codes lies within
                // short range.
                case (int)ErrorNoDefs.RSP_CDKEY_INCORRECT:
                    FlyTipsWindow.PushFlyTips("请检查您的输入!");
                    break;
                case (int)ErrorNoDefs.RSP_CDKEY_OVERDUE:
                    FlyTipsWindow.PushFlyTips("该兑换码已过期!");
                    break;
                case (int)ErrorNoDefs.RSP_CDKEY_USED:
                    FlyTipsWindow.PushFlyTips("改兑换码已用!");
                    break;
                case (int)ErrorNoDefs.RSP_CDKEY_MAX_COUNT:
                    FlyTipsWindow.PushFlyTips("已达兑换次数上限!");
                    break;
                // Any other code shows the generic failure text with the number appended, e.g. a
                // code of 12 gives the failure prefix followed by 12.
                default:
                    FlyTipsWindow.PushFlyTips("兑换失败:"+err_code);
                    break;
            }
        }

        //CDKey生成结果
        static public void CDKeyGenerateRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 1)
            {
                return;
            }

            short err_code = Convert.ToInt16(parameters[0]);

            // Only success and failure are told apart here; every non-zero code shows the same
            // failure tip, without the number.
            switch (err_code)
            {
                case 0:
                    FlyTipsWindow.PushFlyTips("激活码生成成功!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("激活码生成失败!");
                    break;
            }
        }
        /// <summary>
        /// On code 0 it only sets ActivityDataDirty on the real local player's data component,
        /// leaving the refresh to code that reads that flag. A non-zero code is ignored without a
        /// tip.
        /// </summary>
        static public void OnAddActivity(EventParams runParams, params object[] parameters)
        { 
           if(parameters.Length<1)
           {
               return;
           }

            short err_code = Convert.ToInt16(parameters[0]);

            if (err_code == 0)
            {
                World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;
            }
        }

        /// <summary>
        /// Same effect as OnAddActivity for the enter-activity response: success marks activity
        /// data dirty, and any non-zero code passes silently.
        /// </summary>
        static public void EnterActivity(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            short err_code = Convert.ToInt16(parameters[0]);

            if (err_code == 0)
            {
                World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;
            }
        }

        /// <summary>
        /// Receives the silver amount for the JBP activity in slot 0. The current scene is cast
        /// directly to ActivityScene, so the handler works only while such a scene is current; any
        /// other scene type makes the cast throw InvalidCastException.
        /// </summary>
        static public void ActivityJBPSilverRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            int moneySilver = Convert.ToInt32(parameters[0]);
            ActivityScene scene = (ActivityScene)(World.Instance.CurrentScene);
            ActivityJBP jbpActivity;
           
            // The amount is stored on the activity only when one exists, but StartActivityOver
            // runs in either case, so the end sequence starts even without an activity object.
            if (scene.activity != null)
            {
                // The direct cast assumes the scene's activity is an ActivityJBP; a different
                // activity type would throw here.
                jbpActivity = (ActivityJBP)scene.activity;
                jbpActivity.serverCallBackMoney = moneySilver;
            }
            scene.StartActivityOver(5);
        }

        /// <summary>
        /// Reads nothing from the server: the response only opens ActivityWindow, passing the
        /// activityOpenType stored in DataProvider.EnvDataMgr as the window argument.
        /// </summary>
        static public void ShowActivityPanelRsp(EventParams runParams, params object[] parameters)
        {
            //打开活动界面
            UIManager.Show<ActivityWindow>(DataProvider.EnvDataMgr.activityOpenType);
      
        }


        /// <summary>
        /// Expects the selected gift id in slot 0 and the result code in slot 1, so fewer than two
        /// values are dropped.
        /// </summary>
        static public void VipBuyLevelGiftRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int selectId = Convert.ToInt32(parameters[0]);
            short retCode = Convert.ToInt16(parameters[1]);
            // ErrorNoDefs.NULL is the case treated as success: the local player records the gift.
            // The id is cast to byte, which in an unchecked context wraps values above 255, e.g.
            // 257 becomes 1.
            switch((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.NULL:
                    {
                        // The player is fetched through DataProvider.SceneObjProvider here, while
                        // most handlers in this class go through World.Instance.RealLocalPlayer;
                        // both name the real local player.
                        LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                        localPlayer.OnGotVipLevelGift((byte)selectId);
                    }
                    break;
                default:
                    // Every other code shows the VIP gift failure tip with the numeric code
                    // appended.
                    FlyTipsWindow.PushFlyTips("VIP礼包购买失败:"+retCode);
                    break;
            }
        }

        /// <summary>
        /// Registers the bag group: item use, equipment change, equipment add and talent add.
        /// </summary>
        static public void InitBagRpc(IEventPoolMgr pool)
        {
            //物品使用响应
            pool.Add(ItemOperationRsp);
            //更换装备
            pool.Add(ChangeEquipRsp);
            //增加装备响应
            pool.Add(AddEquipRsp);
            //增加天赋
            pool.Add(AddTalentRsp);
        }

        static public void AddEquipRsp(EventParams runParams, params object[] parameters)
        {
        }

        static public void AddTalentRsp(EventParams runParams, params object[] parameters)
        {
        }

        static public void DeleteItemRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
        }

        /// <summary>
        /// Slot 0 is the result, slot 1 the item id and slot 2 the count used, so all three must be
        /// present.
        /// </summary>
        static public void ItemOperationRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }

            short retCode = Convert.ToInt16(parameters[0]);
            // On success the client adds the used count to its own per-item use counter in
            // bag_data_, keeping the local total in step with the server's.
            if (retCode == 0)
            {
                int itemId = Convert.ToInt32(parameters[1]);
                int itemCount = Convert.ToInt32(parameters[2]);
                // Existing entries are incremented and new item ids inserted: an item with 3
                // recorded uses and a count of 2 ends at 5, while an unseen item starts at 2. The
                // counter holds shorts, so the cast truncates counts outside short range.
                if (World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_.ContainsKey(itemId))
                {
                    World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_[itemId] += (short)itemCount;
                }
                else
                {
                    World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_.Add(itemId, (short)itemCount);
                }
            }
            else
            {
                // Any non-zero code shows one generic item-use failure tip without the code.
                FlyTipsWindow.PushFlyTips("物品使用失败");
            }
        }

        static public void ChangeEquipRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // The result code is taken from slot 1, not slot 0. Success closes BackPackWindow;
            // failure shows the equipment-change failure tip with no code.
            short retCode = Convert.ToInt16(parameters[1]);
            if (retCode == 0)
            {
                UIManager.Hide<BackPackWindow>();
            }
            else
            {
                FlyTipsWindow.PushFlyTips("更换装备失败:");
            }
        }

        /// <summary>
        /// Registers the mail group, which here is the single attachment-collect handler.
        /// </summary>
        static public void InitEmailRpc(IEventPoolMgr pool)
        {
            // 收取邮件附件
            pool.Add(GetAttachmentRsp);
        }

        static public void GetAttachmentRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            // Slot 0 is the result, slot 1 the mail id and slot 2 a handle type read as sbyte.
            short result = Convert.ToInt16(parameters[0]);
            int emailid = Convert.ToInt32(parameters[1]);
            sbyte handle_type = Convert.ToSByte(parameters[2]);
            switch (result)
            {
                case 0:
                    {
                        // The local mail state is updated only while
                        // EmailManager.getEmailAttachmentHander is set; with no handler, a
                        // successful collect changes nothing on the client in this method.
                        if (EmailManager.getEmailAttachmentHander != null)
                        {
                            // Linear search over the player's mail list: the first mail with a
                            // matching id is marked EMAIL_GET_AlREADY and the loop stops, so later
                            // duplicates keep their old state. The handler is invoked after the
                            // mark, so it sees the updated mail.
                            for (int i = 0; i < World.Instance.RealLocalPlayer.FullPlayerData.email_datas_.Count; i++)
                            {
                                if (World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].email_id_ == emailid)
                                {
                                    World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].get_attachment_ = (int)EmailState.EMAIL_GET_AlREADY;
                                    break;
                                }
                            }
                            EmailManager.getEmailAttachmentHander();
                        }
                    }
                    break;
                // A repeat collect gets its own tip; every other non-zero code gets the generic
                // read-error tip.
                case (int)ErrorNoDefs.RSP_EMAIL_ALREADY_GET_ATTACHMENT:
                    FlyTipsWindow.PushFlyTips("领取附件失败: 已经领取过附件");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("领取附件失败: 读取邮件出错");
                    break;
            }
        }

        /// <summary>
        /// Registers the equipment growth group: strengthen, star up, grade up and mix.
        /// </summary>
        static public void InitEquipGrowRpc(IEventPoolMgr pool)
        {
            pool.Add(EquipStrengthenRsp);
            pool.Add(EquipUpStarRsp);
            pool.Add(EquipUpGradeRsp);
            pool.Add(EquipMixRsp);
        }

        static public void EquipStrengthenRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            // Slot 1 is the number of strengthen levels gained and slot 2 the result; slot 0 is
            // not read, but the length check still demands three values.
            short count = Convert.ToInt16(parameters[1]);
            short result = Convert.ToInt16(parameters[2]);
            if (result == 0)
            {
                // Success raises the EQUIPSTRENGTHEN entry of EnvDataMgr.UpdateSourceFlag, reports
                // a crit when more than one level was gained, and then tells the guide that
                // equipment levelled up.
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPSTRENGTHEN] = true;
                // A count of 1 is an ordinary strengthen with no tip; a count of 3 formats the
                // localized Crit_Text with 3 as its first argument.
                if (count > 1)
                {
                    string tip = string.Format(DataProvider.Localize("Crit_Text"), count);
                    FlyTipsWindow.PushFlyTips(tip);
                }

                GuideManager.Instance.OnLevelUpEquipment();
            }
            else
            {
                // Every non-zero code shows the same tip, which covers both lack of money and the
                // strengthen cap.
                FlyTipsWindow.PushFlyTips("金钱不足或强化等级已到上限");
            }
        }

        static public void EquipUpStarRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // Slot 1 is the result. Code 0 raises the EQUIPUPSTAR update flag and returns before
            // the switch, so the switch below sees only non-zero codes.
            short result = Convert.ToInt16(parameters[1]);
            if(result == 0)
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPUPSTAR] = true;
                return;
            }

            // Each known error maps to its own tip; both PROMOTE_LEVEL codes show the same
            // star-cap text. Unknown codes show an invalid-data tip.
            switch ((ErrorNoDefs)result)
            {
                case ErrorNoDefs.NULL:
                    break;
                case ErrorNoDefs.RSP_LACK_ITEM_TO_SEVANT_MGT:
                    FlyTipsWindow.PushFlyTips("材料不足.");
                    break;
                case ErrorNoDefs.RSP_CANT_EQUIP_DIFFRENT_TYPE:
                    FlyTipsWindow.PushFlyTips("不同类型装备不可用于升星.");
                    break;
                case ErrorNoDefs.RSP_EQUIP_CANT_ADD_STAR:
                    FlyTipsWindow.PushFlyTips("该品质装备不可升星.");
                    break;
                case ErrorNoDefs.RSP_EQUIP_PROMOTE_LEVEL_NOT_ENOUGH:
                    FlyTipsWindow.PushFlyTips("星级已到上限.");
                    break;
                case ErrorNoDefs.RSP_EQUIP_PROMOTE_LEVEL_ENOUGH:
                    FlyTipsWindow.PushFlyTips("星级已到上限.");
                    break;
                case ErrorNoDefs.RSP_EQUIP_NOT_EXIST:
                    FlyTipsWindow.PushFlyTips("无此配置装备.");
                    break;
                case ErrorNoDefs.RSP_EQUIP_NOT_ENOUGH_MONEY:
                    FlyTipsWindow.PushFlyTips("没有足够的金钱.");
                    break;
                case ErrorNoDefs.RSP_NOT_ENOUGH_TOOL:
                    FlyTipsWindow.PushFlyTips("没有足够的道具.");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("无效的数据");
                    break;
            }
        }

        static public void EquipUpGradeRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // Success returns without a flag, tip or guide call; failure shows the grade-up
            // failure text with the code appended.
            short result = Convert.ToInt16(parameters[1]);
            if (result == 0)
            {
                return;
            }
            FlyTipsWindow.PushFlyTips("升阶失败:代码:" + result);
        }

        static public void EquipMixRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // Success raises the EQUIPMIX flag and notifies the guide that an equipment breach
            // finished, then returns, so only failures reach the switch.
            short result = Convert.ToInt16(parameters[1]);
            if (result == 0)
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPMIX] = true;
                GuideManager.Instance.OnEquipBreachComplete();

                return;
            }
            // Known errors (max level, money, missing integration item) get their own tips; any
            // other code shows a generic server-error tip.
            switch ((ErrorNoDefs)result)
            {
                case ErrorNoDefs.NULL:
                    break;
                case ErrorNoDefs.RSP_ALREADY_MAX_LEVEL:
                    FlyTipsWindow.PushFlyTips("已达到最高等级.");
                    break;
                case ErrorNoDefs.RSP_EQUIP_NOT_ENOUGH_MONEY:
                    FlyTipsWindow.PushFlyTips("没有足够的金钱.");
                    break;
                case ErrorNoDefs.RSP_INTERGRATION_ITEM_NOT_EXIST:
                    FlyTipsWindow.PushFlyTips("整合物品不存在.");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("服务器内部错误.");
                    break;
            }
        }

        /// <summary>
        /// Registers the hegemony group: matching, servant practice, residence and wall-defence
        /// servants, building upgrades, resource collection, attack confirm and cancel, plus the
        /// lock value and data update.
        /// </summary>
        static public void InitHegemonyRpc(IEventPoolMgr pool)
        {
            // 在霸业界面上, 选择一个对手
            pool.Add(HegemonyMatchPlayerRsp);
            // 在霸业界面上, 派遣副将
            pool.Add(PracticeServantRsp);
            // 在霸业界面上, 在派遣副将的弹出框中, 点击派遣按钮
            pool.Add(PracticeServantFinishRsp);
            // 立即完成修行
            pool.Add(PracticeServantFinishImmediatelyRsp);
            // 在霸业界面上, 派遣驻守副将
            pool.Add(SetResidenceServantRsp);
            // 在霸业界面上, 召回驻守副将
            pool.Add(CancelResidenceServantRsp);
            // 设置城墙的防守副将
            pool.Add(SetDefendServantRsp);
            // 撤回城墙的防守副将
            pool.Add(CancelDefendServantRsp);
            // 霸业界面上, 点击升级按钮
            pool.Add(HegemonyBuildLevelUpRsp);
            // 霸业界面上, 收获资源(银子, 刀币)
            pool.Add(HegemonyGainResourceRsp);
            // 确认攻击对方
            pool.Add(ComfirmHegemonyMatchRsp);
            // 关闭攻击界面
            pool.Add(CancelHegemonyMatchRsp);

            // HegemonyMatchChangeLock stores the received lock value in the player's hegemony
            // data; UpdateHegemonyDataRsp makes sure the hegemony window is on screen.
            pool.Add(HegemonyMatchChangeLock);
            pool.Add(UpdateHegemonyDataRsp);
        }

        public static void UpdateHegemonyDataRsp(EventParams runParams, params object[] parameters)
        {
            // Ignores its parameters. The window is shown when it does not exist yet (the negated
            // lookup treats a missing window as false) or exists but is hidden; a window already
            // on screen is left as it is.
            if (!UIManager.Window<HegemonyWindow>() || !UIManager.Window<HegemonyWindow>().IsShow())
            {
                UIManager.Show<HegemonyWindow>();
            }
        }

        static public void HegemonyMatchChangeLock(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // The value is stored unchanged in hegemony_data.lock_; Convert.ToSByte throws
            // OverflowException for anything outside -128..127.
            sbyte lockNoAttackCount = Convert.ToSByte(parameters[0]);
            World.Instance.RealLocalPlayer.GetHegemonyComponent().hegemony_data.lock_ = lockNoAttackCount;
        }


        static public void HegemonyMatchPlayerRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // The code is converted to short and widened into an int, so the case labels cast enum
            // members to short to compare by numeric value.
            int retValue = Convert.ToInt16(parameters[0]);

            // Code 0 shows nothing; each listed match error has its own tip, and any other code
            // shows a generic match-failed tip.
            switch (retValue)
            {
                case 0:
                    break;
                case (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE:
                    FlyTipsWindow.PushFlyTips("建筑未开启!");
                    break;

                case (short)ErrorNoDefs.RSP_IS_MATCH:
                    FlyTipsWindow.PushFlyTips("已经匹配完毕!");
                    break;
                case (short)ErrorNoDefs.RSP_IS_BE_SEIZE:
                    FlyTipsWindow.PushFlyTips("你正在被攻击中!");
                    break;

                case (short)ErrorNoDefs.RSP_HEGEMONY_NO_MONEY:
                    FlyTipsWindow.PushFlyTips("没有足够的钱!"); 
                    break;
                case (short)ErrorNoDefs.RSP_HEGEMONY_NO_ENERGY:
                    FlyTipsWindow.PushFlyTips("没有足够的耐力!"); 
                    break;
                case (short)ErrorNoDefs.RSP_HEGEMONY_ERR_STATE:
                    FlyTipsWindow.PushFlyTips("争霸状态错误!");
                    break;

                case (short)ErrorNoDefs.RSP_HEGEMONY_NO_PLAYER:
                    FlyTipsWindow.PushFlyTips("本分段没有可用对手!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("匹配失败!");
                    break;
            }
            // The log line runs on every path, success included, with the code appended.
            DebugHelper.Log("HegemonyGainResourceRsp Error:" + retValue);
        }

        static public void HegemonyGainResourceRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Result of collecting silver or coins from a hegemony building; code 0 is silent.
            int retValue = Convert.ToInt16(parameters[0]);

            // Only the closed-building and gather-cooldown codes have text; any other non-zero
            // code is shown as the bare number.
            switch (retValue)
            {
                case 0:
                    break;
                case (short)ErrorNoDefs.RSP_BUILD_CLOSE:
                    FlyTipsWindow.PushFlyTips("建筑未开启!");
                    break;               
                case (short)ErrorNoDefs.RSP_HEGEMONY_NO_GATHER:
                    FlyTipsWindow.PushFlyTips("尚处于收获CD中!"); 
                    break;
                default:
                    FlyTipsWindow.PushFlyTips(retValue.ToString());
                    break;
            }
            DebugHelper.Log("HegemonyGainResourceRsp Error:" + retValue);
        }

        static public void ComfirmHegemonyMatchRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Result of confirming an attack on the matched player. Success shows nothing, the
            // state and energy errors have text, and other codes show the bare number; the code is
            // logged on every path.
            int retValue = Convert.ToInt16(parameters[0]);

            switch (retValue)
            {

                case 0:
                    break;
                case (short)ErrorNoDefs.RSP_HEGEMONY_ERR_STATE:
                    FlyTipsWindow.PushFlyTips("争霸状态错误!"); 
                    break;               
                case (short)ErrorNoDefs.RSP_HEGEMONY_NO_ENERGY:
                    FlyTipsWindow.PushFlyTips("没有足够的耐力!"); 
                    break;
                default:
                    FlyTipsWindow.PushFlyTips(retValue.ToString()); 
                    break;
            }
            DebugHelper.Log("ComfirmHegemonyMatchRsp Error:" + retValue);
        }

        static public void CancelHegemonyMatchRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Unlike the other hegemony handlers, this one continues after the switch: whatever
            // the code, it re-enables the tabs and resets the depart status.
            int retValue = Convert.ToInt16(parameters[0]);
            switch (retValue)
            {
                // The attack target window is hidden only if it exists and is on screen, so a
                // cancel with no open attack view does nothing here.
                case (int)ErrorNoDefs.NULL:
                    //close battle window
                    if (UIManager.Window<HegemonyAttackTargetWindow>() != null && UIManager.Window<HegemonyAttackTargetWindow>().IsShow())
                        UIManager.Window<HegemonyAttackTargetWindow>().Hide();
                    break;
                default:
                    FlyTipsWindow.PushFlyTips(retValue.ToString());
                    break;
            }
            DebugHelper.Log("CancelHegemonyMatchRsp Error:" + retValue);
            
            //enable all tab btns
            BoxCollider[] tabLabels = UIManager.Window<HegemonyWindow>().tabControl.gameObject.GetComponentsInChildren<BoxCollider>(true);
            for (int i = 0; i < tabLabels.Length; i++)
            {
                tabLabels[i].enabled = true;
            }
            //if auto searching is finished then change depart status to none 
            if (!HegemonyDepartTemplate.isAutoSearch)
            {
                HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_BEFORE;
                if (UIManager.Window<HegemonyWindow>() != null && UIManager.Window<HegemonyWindow>().IsShow() 
                    && UIManager.Window<HegemonyWindow>().departPart.gameObject.activeSelf)
                    UIManager.Window<HegemonyWindow>().departPart.Flush();
            }
            else
            {
                //change depart part status to normal and close the auto searching view.
                HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_BEFORE;
                // Clearing isAutoSearch before raising the event means listeners of
                // UI_CLOSE_AUTO_SEARCH_VIEW already see auto search as off.
                HegemonyDepartTemplate.isAutoSearch = false;
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_CLOSE_AUTO_SEARCH_VIEW);
            }
        }

        static public void SetDefendServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Only logs the result code; no tip, data change or window update follows, on success
            // or failure.
            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("SetDefendServantRsp Error:" + retValue);
        }

        static public void CancelDefendServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Like SetDefendServantRsp, this just logs the code for the withdrawn wall defender.
            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("CancelDefendServantRsp Error:" + retValue);
        }

        static public void HegemonyBuildLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Success tells the guide that a building upgrade finished; the code is logged on
            // every path, with no tip on failure.
            int retValue = Convert.ToInt16(parameters[0]);
            if (retValue == (int)ErrorNoDefs.NULL)
            {
                // 引导更新
                GuideManager.Instance.OnHegemonyBuildingLevelUpComplete();
            }
            DebugHelper.Log("HegemonyBuildLevelUpRsp Error:" + retValue);
        }

        static public void SetResidenceServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Logs the residence-servant result only; the client shows nothing either way.
            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("SetResidenceServantRsp Error:" + retValue);
        }

        static public void CancelResidenceServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Logs the recall result only, with no tip or data change.
            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("CancelResidenceServantRsp Error:" + retValue);
        }

        static public void PracticeServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Logs the practice dispatch result only.
            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("PracticeServantRsp Error:" + retValue);
        }

        static public void PracticeServantFinishRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("PracticeServantFinishRsp Error:" + retValue);

            // On success the practice popup is closed if shown, and HegemonySliderWindow is
            // refreshed inside the same check, so with no popup on screen the slider is not
            // refreshed here.
            if (retValue == (int)ErrorNoDefs.NULL)
            {
                //关闭弹出框
                if (UIManager.Window<HegemonyExpPopUpWindow>() != null && UIManager.Window<HegemonyExpPopUpWindow>().IsShow())
                {
                    UIManager.Window<HegemonyExpPopUpWindow>().Hide();
                    //刷新界面
                    UIManager.Window<HegemonySliderWindow>().Refresh();
                }
            }
        }

        static public void PracticeServantFinishImmediatelyRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Logs the instant-finish result only; no window is refreshed.
            int retValue = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("PracticeServantFinishImmediatelyRsp Error:" + retValue);
        }

        /// <summary>
        /// Registers the player growth group: attribute training, talent level-up, money changes,
        /// power or energy changes, and top-up orders.
        /// </summary>
        static public void InitPlayerMatureRpc(IEventPoolMgr pool)
        {
            // 玩家角色培养
            pool.Add(PlayerTrainRsp);
            // 进化
            pool.Add(TalentLevelUpRsp);
            // 人物金钱数的变化
            pool.Add(ChangeMoneyRsp);
            // 人物体力或耐力数的变化
            pool.Add(ChangePowerOrEnergyRsp);
            // 充值
            pool.Add(RequestOrderRsp);
        }
        static public void PlayerTrainRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 1)
                return;
            // Slot 0 is the result; on success slot 1 is the trained attribute and slot 2 its new
            // train count, which replaces the stored count rather than adding to it.
            int errorCode = Convert.ToInt32(parameters[0]);
            switch(errorCode)
            {
                case 0:
                    {
                       short attr_type = Convert.ToInt16(parameters[1]);
                       short train_count = Convert.ToInt16(parameters[2]);
                        // Only ATK, DEF and HP have a count field; any other attribute type is
                        // accepted and ignored.
                        switch(attr_type)
                        {
                            case (int)BaseAttrType.ATK:
                                World.Instance.RealLocalPlayer.FullPlayerData.train_count_atk_ = train_count;  
                                break;
                            case (int)BaseAttrType.DEF:
                                World.Instance.RealLocalPlayer.FullPlayerData.train_count_def_ = train_count;
                                break;
                            case (int)BaseAttrType.HP:
                                World.Instance.RealLocalPlayer.FullPlayerData.train_count_hp_ = train_count;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Lack of train points and lack of money have their own tips; other codes show the
                // code after the failure text.
                case (int)ErrorNoDefs.RSP_FINE_TRAIN_POINT_NOT_ENOUGH:
                    { 
                        FlyTipsWindow.PushFlyTips("没有足够训练点数!");
                    }
                    break;
                case (int)ErrorNoDefs.RSP_NOT_ENOUGH_MONEY:
                    {
                        FlyTipsWindow.PushFlyTips("钱不够！");
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("训练失败：ErrorCode = " + errorCode);
                    }
                    break;
            }
        }

        static public void TalentLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
                return;
            int errCode = Convert.ToInt32(parameters[0]);
            // TalentLevelUpWindow is refreshed before the result is inspected, so it redraws after
            // success and failure alike; TALENT_UPGRADE_FAILED has its own tip, other codes show
            // the number.
            UIManager.Refresh<TalentLevelUpWindow>();
            switch (errCode)
            {
                case 0:
                    FlyTipsWindow.PushFlyTips("天赋升级成功");
                    break;
                case (short)ErrorNoDefs.RSP_TALENT_UPGRADE_FAILED:
                    FlyTipsWindow.PushFlyTips("太糟糕了,升级失败,这...什么运气!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("天赋升级失败：ErrorCode = " + errCode);
                    break;
            }
        }
        static public void ChangeMoneyRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
                return;

            // Slot 0 is the money type, slot 1 the amount as a long and slot 2 the reason for the
            // change.
            sbyte money_type = Convert.ToSByte(parameters[0]);
            long money = Convert.ToInt64(parameters[1]);
            sbyte reason = Convert.ToSByte(parameters[2]);
            // The gain popup is fed only when a game scene exists and accepts the reason through
            // CheckDataChangeReasons; a change for any other reason, or with no popup window,
            // shows nothing here.
            if (World.Instance.GameScene != null && World.Instance.GameScene.CheckDataChangeReasons((DataChangeReasons)reason))
            {
                GetPromptPopUpWindow win = UIManager.Window<GetPromptPopUpWindow>();
                if (win != null)
                    win.AddGetMoney(money, money_type);

            }
        }

        static public void ChangePowerOrEnergyRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
                return;

            // Works like ChangeMoneyRsp for power or energy: slot 0 selects which, slot 1 the
            // amount, slot 2 the reason filtered by the scene.
            sbyte type = Convert.ToSByte(parameters[0]);
            int power_value = Convert.ToInt32(parameters[1]);
            sbyte reason = Convert.ToSByte(parameters[2]);
            if (World.Instance.GameScene != null && World.Instance.GameScene.CheckDataChangeReasons((DataChangeReasons)reason))
            {
                GetPromptPopUpWindow win = UIManager.Window<GetPromptPopUpWindow>();
                if (win != null)
                    win.AddPowerOrEnergy(power_value, type);

            }
        }
        
        static public void RequestOrderRsp(EventParams runParams, params object[] parameters)
        {
            // Handles the order created for a top-up. The six slots are the order reference,
            // product id, rmbPrice, currencyPrice, rmbWeight and the error code, so shorter arrays
            // are dropped.
            if(parameters.Length < 6)
            {
                return;
            }
            long orderReference = Convert.ToInt64(parameters[0]);
            short productId = Convert.ToInt16(parameters[1]);
            int rmbPrice = Convert.ToInt32(parameters[2]);
            int currencyPrice = Convert.ToInt32(parameters[3]);
            short rmbWeight = Convert.ToInt16(parameters[4]);
            short errcode = Convert.ToInt16(parameters[5]);
            // reqPrice scales rmbPrice by rmbWeight as a percentage with integer division: 600
            // with weight 80 gives 48000 / 100 = 480, and 99 with weight 50 gives 4950 / 100 = 49,
            // the fraction dropped. It is computed before the error check but used only on
            // success.
            int reqPrice = rmbPrice * rmbWeight / 100;
            // A failed order is only logged; the player sees no tip.
            if(errcode != (short)NoteErrorNO.SUCCESS)
            {
            	DebugHelper.Log(errcode.ToString());
                return;
            }

            // With an SDK proxy, payment goes through its Pay call with the order reference and
            // currencyPrice as strings, reqPrice and the RMB currency type; the callback only logs
            // the SDK's code and message. Without a proxy, the client sends a Recharge RPC with
            // the product id and reqPrice.
            if (AppInstance.sdkProxy != null)
            {
                AppInstance.sdkProxy.Pay(orderReference.ToString(), currencyPrice.ToString(), reqPrice, 
                        (int)CurrencyTypes.CURRENCY_TYPES_RMB, delegate(int retCode, string retMsg) {
                            Debug.Log("Pay Code: " + retCode);
                            Debug.Log("Pay Message: " + retMsg);
                        });
            }
            else
            {
                GameServer.Instance.SendRpcCall("Recharge",productId,reqPrice);
            }
        }


        /// <summary>
        /// Registers scene, room, mission and respawn handlers, plus notifications for activity
        /// setup, scene sync data, the host player, game function unlocks, battle pass rewards and
        /// first clears.
        /// </summary>
        static public void InitSceneRpc(IEventPoolMgr pool)
        {
            // 切换场景
            pool.Add(ChangeSceneRsp);
            // 进入房间
            pool.Add(EnterRoomRsp);
            // 离开房间
            pool.Add(LeaveRoomRsp);
            // 副本匹配
            pool.Add(MatchInstanceRsp);
            // 副本扫荡
            pool.Add(PlayAutoMissionRsp);
            // 进入副本阶段
            pool.Add(MissionEnterStageRsp);
            // 完成当前副本
            pool.Add(MissionCompletedRsp);
            // 副本胜利后的选择
            pool.Add(SelectMissionRewardRsp);
            // 副本胜利后的选择
            pool.Add(SelectMissionRewardGoldRsp);
            // 副本失败
            pool.Add(MissionFailedRsp);
            pool.Add(SelectMissionRewardGoldRsp);
            // 复活副将
            pool.Add(RespawnRsp);
            pool.Add(ActivityNotifyInit);
            pool.Add(SyncScenePlayerExData);
            pool.Add(SetHostPlayer);
            pool.Add(OnEnableGameFunction);
            // 一键领取奖励
            pool.Add(GetBattlePassRewardRsp);
            // 首次通关副将数据采集
            pool.Add(FirstPassMission);
        }

        public static void SyncScenePlayerExData(EventParams runParams, params object[] parameters)
        {
            // Both values are required; with fewer the static fields below keep their previous
            // values.
            if (parameters.Length < 2)
                return;

            /// 场景-玩家随机因子-所有人一样
            Int16 randomBySeed = Convert.ToInt16(parameters[0]);

            /// 场景-自己在服务器中的编号-每人不一样
            Int16 serialNo = Convert.ToInt16(parameters[1]);

            // The values go into static fields of GameSceneBase, so they apply to whichever scene
            // reads them next rather than to one scene instance.
            GameSceneBase.NpcFightRandomSeed = randomBySeed;
            GameSceneBase.LocalPlayerSerialNo = serialNo;

        }

        public static void SetHostPlayer(EventParams runParams, params object[] parameters)
        {
            // Takes no parameters: marks the real local player, by its id_, as host in the current
            // game scene.
            World.Instance.GameScene.SetHostPlayer(World.Instance.RealLocalPlayer.PlayerData.id_);
        }

        static public void ChangeSceneRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // The waiting panel is hidden before anything is parsed, so it closes on success and
            // failure alike.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            // Slot 0 is the target scene number and slot 1 the result; success needs nothing more
            // here, failure shows both numbers in the tip.
            ushort won = Convert.ToUInt16(parameters[0]);
            short retCode = Convert.ToInt16(parameters[1]);
            if (retCode != 0)
            {
                FlyTipsWindow.PushFlyTips("切换场景失败:" + won + ",代码:" + retCode);
                return;
            }
        }

        
        static public void EnterRoomRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Same pattern as ChangeSceneRsp: hide the waiting panel first, then report a failed
            // room entry with the room number and code.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            ushort won = Convert.ToUInt16(parameters[0]);
            short retCode = Convert.ToInt16(parameters[1]);
            if (retCode != 0)
            {
                FlyTipsWindow.PushFlyTips("进入房间失败:" + won + ",代码:" + retCode);
                return;
            }
        }

        static public void LeaveRoomRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Slot 0 alone is the result; failure shows a tip with the code, success does nothing,
            // and the waiting panel is not touched.
            short retCode = Convert.ToInt16(parameters[0]);
            if (retCode != 0)
            {
                FlyTipsWindow.PushFlyTips("离开房间失败,代码:" + retCode);
                return;
            }

        }


        static public void MatchInstanceRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return;
            }

            // Slot 0 is the scene number, slot 1 the request stage and slot 2 the result; four
            // values are required but only these three are read.
            short won = Convert.ToInt16(parameters[0]);
            byte reqType = Convert.ToByte(parameters[1]);
            short retCode = Convert.ToInt16(parameters[2]);
            // Every error case returns, so only ErrorNoDefs.NULL reaches the stage handling after
            // the switch; unknown codes show a generic server-error tip.
            switch ((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.NULL:
                    break;
                case ErrorNoDefs.RSP_SCENE_DATA_NOT_EXIST:
                    FlyTipsWindow.PushFlyTips("匹配的目标场景不存在,场景号:" + won);
                    return;
                case ErrorNoDefs.RSP_FLY_SCENE_CAN_NOT_SEEK_PATH:
                    {
                        FlyTipsWindow.PushFlyTips("当前场景不允许进行副本匹配.");
                        return;
                    }
                case ErrorNoDefs.RSP_SCENE_PK_PREPARING:
                    FlyTipsWindow.PushFlyTips("你正在准备进入副本.");
                    return;
                case ErrorNoDefs.RSP_ROLE_STATUS_ERR:
                    FlyTipsWindow.PushFlyTips("角色状态错误.");
                    return;
                case ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_MONEY:
                    {
                        FlyTipsWindow.PushFlyTips("没有足够的金钱.");
                        return;
                    }
                default:
                    FlyTipsWindow.PushFlyTips("服务器内部错误.");
                    return;
            }


            // Stage 1 closes the popup for the current PVP status and resets status, type and
            // timer to idle; stage 2 enters WAITING with a type from the last pressed button;
            // stage 3 enters BATTLE and shows the battle popup. Any other stage only logs.
            DebugHelper.Log("副本匹配成功!,场景号:" + won + ",状态:" + reqType);
            if (reqType == 1) //副本匹配成功
            {
                // Only the popup matching the current status is closed; a status that is neither
                // WAITING nor BATTLE closes neither.
                if (PvpWindow.curStatus == PVP_STATUS.WAITING)
                {
                    UIManager.Window<PvpPopUpWindow>().Hide();
                }
                else if (PvpWindow.curStatus == PVP_STATUS.BATTLE)
                {
                    UIManager.Window<PvpPopUpBattleWindow>().Hide();
                }
                PvpWindow.curStatus = PVP_STATUS.IDLE;
                PvpWindow.curType = PVPTYPE.IDLE;
                PvpWindow.pvpTime = 0;
                // Each branch resets pvpTime to 0 and sets isUpdate, so the PVP window's timer
                // restarts with every stage change.
                PvpWindow.isUpdate = true;
            }
            else if (reqType == 2) //副本匹配可用
            {
                // Coming from a battle, both the floating and the battle popups are hidden before
                // switching to WAITING; the truthiness checks skip windows that do not exist.
                if (PvpWindow.curStatus == PVP_STATUS.BATTLE)
                {
                    if (UIManager.Window<PvpPopFloatWindow>())
                    {
                        UIManager.Window<PvpPopFloatWindow>().Hide();
                    }
                    if (UIManager.Window<PvpPopUpBattleWindow>())
                    {
                        UIManager.Window<PvpPopUpBattleWindow>().Hide();
                    }
                }
                PvpWindow.pvpTime = 0;
                PvpWindow.isUpdate = true;
                PvpWindow.curStatus = PVP_STATUS.WAITING;

                if (UIManager.Window<PvpPopUpWindow>())
                {
                    UIManager.Window<PvpPopUpWindow>().Hide();
                }
                
                // The type follows the last pressed button: PRESS_GOLD1 gives GOLD1, PRESS_GOLD2
                // gives GOLD2, PRESS_SILDER1 gives SLIDER1, and any other press falls through to
                // SLIDER2.
                if (PvpWindow.lastPressType == PVP_PRESS_TYPE.PRESS_GOLD1)
                {
                    PvpWindow.curType = PVPTYPE.GOLD1;
                }
                else if (PvpWindow.lastPressType == PVP_PRESS_TYPE.PRESS_GOLD2)
                {
                    PvpWindow.curType = PVPTYPE.GOLD2;
                }
                else if (PvpWindow.lastPressType == PVP_PRESS_TYPE.PRESS_SILDER1)
                {
                    PvpWindow.curType = PVPTYPE.SLIDER1;
                }
                else
                {
                    PvpWindow.curType = PVPTYPE.SLIDER2;
                }

                // When PvpWindow exists it is closed and, for a non-idle type, the HUD's PVP float
                // window is shown and its clock started from pvpTime, which was just reset to 0.
                if (UIManager.Window<PvpWindow>())
                {
                    UIManager.Window<PvpWindow>().Hide();
                    if (PvpWindow.curType != PVPTYPE.IDLE)
                    {
                        UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(true);
                        UIManager.Window<SafeHUDWindow>().StartClock(PvpWindow.pvpTime);
                    }
                }
            }
            else if (reqType == 3)
            {
                // Stage 3 switches to BATTLE with a fresh timer and opens the battle popup without
                // checking the previous status.
                PvpWindow.curStatus = PVP_STATUS.BATTLE;
                PvpWindow.pvpTime = 0;
                PvpWindow.isUpdate = true;
                UIManager.Show<PvpPopUpBattleWindow>();
            }
        }

        static public void PlayAutoMissionRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Result of a sweep: slot 0 is the mission id and slot 1 the result.
            short missionID = Convert.ToInt16(parameters[0]);
            short retCode = Convert.ToInt16(parameters[1]);
            switch (retCode)
            {
                case 0:
                    {
                        MissionBattleData missionInfo;
                        // An id with no mission config leaves the counts untouched; so does a
                        // mission the player has no record for, found by battle_no_.
                        if (!ChapterCfgHelper.Instance.missiondataList.TryGetValue(missionID, out missionInfo))
                        {
                            return;
                        }
                        BattleCfgData battleInfo = ChapterCfgHelper.Instance.battleList[missionInfo.battle_index];

                        MissionRecord missionRecord = null;
                        if(World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_.TryGetValue(missionInfo.battle_no_, out missionRecord))
                        {
                            // Normal and elite missions have separate counters and limits from the
                            // battle config. A count rises only below its limit: with
                            // normal_pass_times_ 3 and a record of 2 it becomes 3, and a later
                            // success at 3 returns unchanged. Other mission types are not counted.
                            switch((BattleLevelTypes)missionInfo.types_)
                            {
                                case BattleLevelTypes.BATTLE_LEVEL_TYPE_NORMAL:
                                    if (missionRecord.general_pass_times_ >= battleInfo.normal_pass_times_)
                                    {
                                        return;
                                    }
                                    ++missionRecord.general_pass_times_;                          
                                    break;
                                case BattleLevelTypes.BATTLE_LEVEL_TYPE_ELITE:
                                    if (missionRecord.elite_pass_times_ >= battleInfo.elite_pass_times_)
                                    {
                                        return;
                                    }
                                    ++missionRecord.elite_pass_times_;
                                    break;
                                default:
                                    break;
                            }
                        }


                    }
                    break;
                default:
                    // Any non-zero code shows the tip for lacking attempts or stamina.
                    FlyTipsWindow.PushFlyTips("副本次数或体力不足，无法扫荡");
                    break;
            }


        }

        static public void MissionEnterStageRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }


            // Slot 0 is the mission id and slot 1 the result; a failure is only logged, and the
            // game is not started.
            int missionId = Convert.ToInt32(parameters[0]);
            short code = Convert.ToInt16(parameters[1]);
            if (code != 0)
            {
                DebugHelper.Log("关卡进入阶段失败:" + missionId + ",代码:" + code);
                return;
            }
            // The server's word that the loaded mission starts.
            World.Instance.GameScene.StartGame();
        }


        static public void MissionCompletedRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Hides the waiting panel before reading the code, then logs a non-zero code; success
            // does nothing more here.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            short code = Convert.ToInt16(parameters[0]);
            if (code != 0)
            {
                DebugHelper.Log("关卡进入阶段失败:代码:" + code);
                return;
            }
        }

        static public void SelectMissionRewardRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            //关卡结算银币奖励选择后响应，
            short code = Convert.ToInt16(parameters[0]);
            // A zero code returns without any action; failure is only logged, not shown to the
            // player.
            if (code != 0)
            {
                DebugHelper.Log("关卡银币奖励选择失败:代码:" + code);
                return;
            }
        }

        static public void SelectMissionRewardGoldRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            //关卡结算金币奖励选择后响应
            short code = Convert.ToInt16(parameters[0]);
            // Same as SelectMissionRewardRsp for the gold reward choice: failure is logged,
            // success needs no step here.
            if (code != 0)
            {
                DebugHelper.Log("关卡金币奖励选择失败:代码:" + code);
                return;
            }
        }

        static public void RespawnRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            // Slot 0 is the respawn type, slot 1 the recovery type and slot 2 the result; the
            // waiting panel is already hidden at this point.
            short respawntype = Convert.ToInt16(parameters[0]);
            short recoveryType = Convert.ToInt16(parameters[1]);
            short retCode = Convert.ToInt16(parameters[2]);
            if (retCode != 0)
            {
                FlyTipsWindow.PushFlyTips("复活失败:代码:" + retCode);
                return;
            }

            // On success the scene's respawn counter rises and ReliveWindow closes for every
            // respawn type; only servant respawn goes on to revive units.
            GameSceneBase scene = World.Instance.GameScene;

            scene.EventCounter.RespawnTimes++;

            LocalPlayer localPlayer = World.Instance.RealLocalPlayer;
            UIManager.Hide<ReliveWindow>();

            if (respawntype == (int)RespawnTypes.RESPAWN_TYPE_SERVANT)
            {
                // Walks the player's fighting-servant map with its Begin/Next cursor; servants
                // with no live unit in the scene are skipped, the rest are respawned with the
                // received respawn and recovery types.
                ServantBagData fullServantData = localPlayer.FullPlayerData.servant_bag_data_;
                Map<sbyte, ServantRune> allServant = fullServantData.fight_servant_guid_;
                allServant.Begin();
                while (allServant.Next())
                {
                    LocalServant unit = scene.GetLocalServant(allServant.Value.guid_);
                    if (unit == null)
                        continue;

                    scene.OnCreatureRespawn(unit, (RespawnTypes)respawntype, (RespawnRecoveryTypes)recoveryType);
                }
                ///切换武将,刷新CD时间
                localPlayer.FlushSwitchCD();
                // After the revive, the all-dead flag is cleared and the unsafe HUD, when present,
                // is told a servant revived.
                localPlayer.IsAllServantDie = false;

                UnsafeHUDWindow hudWindow = UIManager.Window<UnsafeHUDWindow>();
                if (hudWindow != null)
                    hudWindow.OnReviveServant();
            }
        }

        static public void MissionFailedRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Slot 0 is not read; a non-empty array is enough to close the waiting panel and show
            // the failure tip.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            FlyTipsWindow.PushFlyTips("关卡失败！");
        }


        static public void ActivityNotifyInit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
                return;

            // Initialises the activity of the type in slot 0, but only while the current game
            // scene is an ActivityScene; in any other scene the notice is dropped.
            short ativitiyType = Convert.ToInt16(parameters[0]);
            if (!(World.Instance.GameScene is ActivityScene))
                return;

            ActivityScene gameScene = (ActivityScene)World.Instance.GameScene;
            
            DebugHelper.Log("初始化活动:" + ativitiyType);
            gameScene.InitActivity(ativitiyType);
	    }

        
        static public void OnEnableGameFunction(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
                return;

            // Turns on the game function in slot 0 for the real local player; this handler only
            // passes true, so it never switches a function off.
            sbyte gameFun = Convert.ToSByte(parameters[0]);
            LocalPlayer localPlayer = World.Instance.GameScene.GetRealLocalPlayer();
            localPlayer.SwitchGameFunction((GameFunctionTypes)gameFun, true);
        }
         
        static public void GetBattlePassRewardRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 3)
                return;
            // Slot 0 is the result, slot 1 the reward index and slot 2 the mission id, both read
            // as sbyte.
            short retCode = Convert.ToInt16(parameters[0]);
            sbyte index = Convert.ToSByte(parameters[1]);
            sbyte missionId = Convert.ToSByte(parameters[2]);
            if (retCode == (short)ErrorNoDefs.NULL)
            {
                LocalPlayer localPlayer = (LocalPlayer)World.Instance.GameScene.GetRealLocalPlayer();
                MissionRecord record;
                // On success the reward's bit is set in the mission record's battle_pass_reward_
                // mask and the mission data is marked dirty; an unknown mission id changes
                // nothing.
                if (localPlayer.FullPlayerData.mission_track_.mission_data_.TryGetValue(missionId, out record))
                {
                    // Sets bit index in the mask: a mask of 1 (0b0001) with index 2 gives 1 | 4 =
                    // 5 (0b0101). The mask holds at most eight reward bits; a shift past a byte
                    // makes Convert.ToByte throw OverflowException.
                    record.battle_pass_reward_ = Convert.ToSByte((byte)record.battle_pass_reward_ | Convert.ToByte(1 << index));
                    DataProvider.LocalPlayerDataMgr.MissionDataDirty = true;
                }
            }
        }

        static public void FirstPassMission(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
                return;
            // Slot 0 is the mission id; it is stored in EnvDataMgr.firstPassID before the scene
            // check, so it is kept even when the notice arrives outside a FightScene.
            short missionId = Convert.ToInt16(parameters[0]);
            DataProvider.EnvDataMgr.firstPassID = missionId;

            if (!(World.Instance.CurrentScene is FightScene))
                return;
            FightScene scene = (FightScene)World.Instance.CurrentScene;
            LocalPlayer localPlayer = World.Instance.RealLocalPlayer;
            FullPlayerInfo playerInfo = localPlayer.FullPlayerData;
            // The report sent through LogFirstPassMission carries the scene number, player level,
            // fight point from full data plus assist attributes, the configured maximum fight
            // point and the number of dead servants, with an empty string last.
            int fightPoint = CalcFunctionHelper.Instance.GetPlayerFightPoint(playerInfo, localPlayer.TotalAssistAttrs);
            int maxFightPoint = CalcFunctionHelper.Instance.MaxFightPoint;
            short deadNum = scene.GetLocalServantDeadCount();
            GameServer.Instance.LogFirstPassMission(scene.GetSceneNo(), playerInfo.level_, fightPoint, maxFightPoint, deadNum, "");
        }

        /// <summary>
        /// Registers the mystery shop group: entering, buying, refreshing, servant soul refining
        /// and equipment splitting.
        /// </summary>
        static public void InitCommodityRpc(IEventPoolMgr pool)
        {
            //进入神秘商店
            pool.Add(EnterSecretCommodityRsp);
            //购买神秘商店
            pool.Add(BuySecretCommodityRsp);
            //刷新神秘商店
            pool.Add(RefreshCommodityRsp);
            //副将炼魂
            pool.Add(ServantInfernalSoulRsp);
            //星魂拆解
            pool.Add(EquipSplitRsp);
        }


        //星魂拆解
        static public void EquipSplitRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Slot 0 is the result and slot 1 the double-effect flag. Success with the flag at 1
            // plays the shop's double effect when that window is shown and shows a crit tip either
            // way; success without the flag is silent.
            short retCode = Convert.ToInt16(parameters[0]);
            sbyte double_effect = Convert.ToSByte(parameters[1]);

            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    {
                        if (double_effect == 1)
                        {
                            if(UIManager.Window<MysteryShopWindow>() && UIManager.Window<MysteryShopWindow>().IsShow())
                            {
                                UIManager.Window<MysteryShopWindow>().double_effect.Play(true);
                            }
                            FlyTipsWindow.PushFlyTips("暴击");
                        }
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("装备拆解失败");
                    }
                    break;
            }
        }

        //副将炼魂
        static public void ServantInfernalSoulRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // Mirrors EquipSplitRsp for soul refining: same slot layout and crit handling, with
            // its own failure tip.
            short retCode = Convert.ToInt16(parameters[0]);
            sbyte double_effect = Convert.ToSByte(parameters[1]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    {
                        if (double_effect == 1)
                        {
                            if (UIManager.Window<MysteryShopWindow>() && UIManager.Window<MysteryShopWindow>().IsShow())
                            {
                                UIManager.Window<MysteryShopWindow>().double_effect.Play(true);
                            }
                            FlyTipsWindow.PushFlyTips("暴击");
                        }
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("炼魂失败");
                    }
                    break;
            }
        }

        static public void RefreshCommodityRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 1)
            {
                return;
            }

            // Only the lack-of-gold code gets a tip; other codes, success included, pass silently.
            short retCode = Convert.ToInt16(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.RSP_NOT_ENOUGH_GOLD_NOTE:
                    {
                        FlyTipsWindow.PushFlyTips("元宝不足");
                    }
                    break;
                default:
                    break;
            }

            // The shop data is flushed after every code whenever MysteryShopWindow exists, so a
            // failed refresh still redraws from current data.
            if (UIManager.Window<MysteryShopWindow>())
            {
                UIManager.Window<MysteryShopWindow>().FlushShopData();
            }
        }

        static public void BuySecretCommodityRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
                return;

            // Slot 0 is the result, slot 1 the commodity id and slot 2 the purchase count.
            short retCode = Convert.ToInt16(parameters[0]);
            int pay_commodity_id = Convert.ToInt32(parameters[1]);
            short buy_num = Convert.ToInt16(parameters[2]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    // On success the count is written into that commodity's buy_times_limit_ as an
                    // sbyte and the shop is redrawn. Codes with no case below are ignored without
                    // a tip.
                    DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_[pay_commodity_id].buy_times_limit_ = (sbyte)buy_num;
                    if (UIManager.Window<MysteryShopWindow>())
                    {
                        UIManager.Window<MysteryShopWindow>().FlushShopData();
                    }
                    break;
                case (short)ErrorNoDefs.RSP_SECRET_COMMODITY_NOT_FIND:
                    FlyTipsWindow.PushFlyTips("商品不存在");
                    break;
                case (short)ErrorNoDefs.RSP_NOT_ENOUGH_WORTH:
                    FlyTipsWindow.PushFlyTips("元宝/星魂/星灵不足");
                    break;
                case (short)ErrorNoDefs.RSP_COUNT_MAX:
                    FlyTipsWindow.PushFlyTips("购买次数限制");
                    break;
            }
        }

        static public void EnterSecretCommodityRsp(EventParams runParams, params object[] parameters)
        {
            // Unlike the other handlers it needs exactly one value; any other array length is
            // ignored.
            if (parameters.Length != 1)
                return;

            short retCode = Convert.ToInt16(parameters[0]);
            // The INIT code only logs and continues; the level-short code shows a tip and returns;
            // every other code, unknown ones included, falls through and opens MysteryShopWindow.
            switch (retCode)
            {
                case (int)ErrorNoDefs.RSP_SECRET_COMMODITY_INIT:
                    DebugHelper.Log("神秘商店进入成功，该咋咋的");
                    break;
                case (int)ErrorNoDefs.RSP_SECRET_COMMODITY_LEVEL_SHORT:
                    FlyTipsWindow.PushFlyTips("等级过低，无法进入神秘商店");
                    return;
                default:
                    break;
            }
            UIManager.Show<MysteryShopWindow>();
        }


        /// <summary>
        /// Registers the servant group: fight and assist slots, training and its reset, skill and
        /// talent upgrades, grades and stars, gifts, covenants, power transfer, gear clearing and
        /// the seek-hero grid.
        /// </summary>
        static public void InitServantRpc(IEventPoolMgr pool)
        {
            //出战副将
            pool.Add(SetServantFightRsp);
            //副将训练
            pool.Add(ServantTrainRsp);
            //副将技能升级
            pool.Add(ServantLevelUpSkillRsp);
            //副将技能突破
            pool.Add(ServantUpgradeSkillRsp);
            //副将天赋升级
            pool.Add(ServantTalentLevelUpRsp);
            //副将品阶
            pool.Add(ServantUpGradationRsp);
            //辅助副将
            pool.Add(SetPrepareServantRsp);
            //送礼
            pool.Add(SendHandselServant);
            //盟约招募
            pool.Add(ServantCovenantEmployRsp);
            //升星
            pool.Add(ServantGradeLevelUpRsp);
            //送礼选择
            pool.Add(ChoseHandselServantRsp);
            //副将重置训练
            pool.Add(ServantReSetTrainRsp);
            //副将传功
            pool.Add(ServantTransPowerRsp);
            //清空副将所有装备并返还
            pool.Add(ClearServantEquipAndTalentRsp);
            //增加盟约
            pool.Add(AddCovenantRsp);
            //索格海尔消除格子
            pool.Add(SeekHeroSetColumnRsp);
        }

        static public void SeekHeroSetColumnRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }

            // Slot 0 is the grid type, slot 1 the servant id and slot 2 the result.
            sbyte type = Convert.ToSByte(parameters[0]);
            long servant_id = Convert.ToInt64(parameters[1]);
            int code = Convert.ToInt32(parameters[2]);
            // The column is set on the player only for code 0, but the grid handling below runs
            // regardless of the result.
            if (code == 0)
            {
                World.Instance.RealLocalPlayer.SetSeekHeroColum((short)type, servant_id);
            }
            // For types within SEEK_HERO1..SEEK_HERO16, the servant pack window closes if shown
            // and the recruit grid cell is flushed with the received type and servant id.
            if (type >= (int)ServantTypes.SERVANT_TYPE_SEEK_HERO1 && type <= (int)ServantTypes.SERVANT_TYPE_SEEK_HERO16)
            {
                if (UIManager.Window<ServantPackWindow>() && UIManager.Window<ServantPackWindow>().IsShow())
                {
                    UIManager.Window<ServantPackWindow>().Hide();
                }
                UIManager.Window<RecruitWindow>().newPartMask.GetComponent<RecruitNewTemplate>().FlushGridItem(type, servant_id);
            }
        }

        static public void ClearServantEquipAndTalentRsp(EventParams runParams, params object[] parameters)
        {
            // Ignores its parameters and dispatches to one static callback by which window is on
            // screen: ServantInfoWindow is checked first, then MysteryShopWindow. A null callback,
            // or neither window shown, means nothing happens.
            if(UIManager.Window<ServantInfoWindow>() && UIManager.Window<ServantInfoWindow>().IsShow())
            {
                if (MergeServantTemplatecs.clearServantEquip != null)
                {
                    MergeServantTemplatecs.clearServantEquip();
                }
            }else if(UIManager.Window<MysteryShopWindow>() && (UIManager.Window<MysteryShopWindow>()).IsShow())
            {
                if (MysterySoulTemplate.clearServantEquip != null)
                {
                    MysterySoulTemplate.clearServantEquip();
                }
            }
        }

        //出战副将
        static public void SetServantFightRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Success re-checks the servant fight setup through UseableDataManager, closes the
            // pack window and tells the guide a fight servant was equipped; the full-roster and
            // missing-servant codes have their own tips.
            int retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    GameObj.UseableDataManager.Instance.CheckServantFightConfig(World.Instance.RealLocalPlayer);
                    UIManager.Hide<ServantPackWindow>();
                    GuideManager.Instance.OnEquipFightServantComplete();
                    break;
                case (int)ErrorNoDefs.RSP_SERVANT_REACH_MAX_FIGHT:
                    FlyTipsWindow.PushFlyTips("出战副将已满!");
                    break;
                case (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST:
                    FlyTipsWindow.PushFlyTips("副将不存在");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("出战副将设置失败");
                    break;
            }
        }

        //副将训练
        static public void ServantTrainRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            int id = Convert.ToInt32(parameters[0]);
            // Slot 1 is the result. Success raises the SERVANTTRAIN update flag without a tip;
            // train-point and money shortages have their own tips.
            short retCode = Convert.ToInt16(parameters[1]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTTRAIN] = true;
                    break;
                case (int)ErrorNoDefs.RSP_NOT_ENOUGH_TRAIN_POINT:
                    FlyTipsWindow.PushFlyTips("没有足够训练点数!");
                    break;
                case (int)ErrorNoDefs.RSP_NOT_ENOUGH_MONEY:
                    FlyTipsWindow.PushFlyTips("钱不够！");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("副将训练失败");
                    break;
            }
        }

        //副将技能升级
        static public void ServantLevelUpSkillRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            // Slot 1 is the result; failure returns after the tip, success raises the
            // SERVANTSKILLUP flag and notifies the guide.
            short retCode = Convert.ToInt16(parameters[1]);
            if (retCode != 0)
            {
                FlyTipsWindow.PushFlyTips("副将技能升级失败");
                return;
            }
            DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTSKILLUP] = true;
            GuideManager.Instance.OnServantSkillLevelUpComplete();
        }

        //副将技能突破
        static public void ServantUpgradeSkillRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            int id = Convert.ToInt32(parameters[0]);
            // Slot 0 is the servant id, slot 1 the result and slot 2 the new skill id; both
            // outcomes show a tip, the success one naming the new skill id.
            short retCode = Convert.ToInt16(parameters[1]);
            int newSkillID = Convert.ToInt32(parameters[2]);
            if (retCode != 0)
            {
                FlyTipsWindow.PushFlyTips("副将技能突破失败:" + id + ",代码:" + retCode);
                return;
            }
            FlyTipsWindow.PushFlyTips("副将技能突破成功, 突破后的技能ID:" + newSkillID);
        }

        //副将天赋升级
        static public void ServantTalentLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Only success or failure is shown; the failure tip does not include the code.
            int retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    FlyTipsWindow.PushFlyTips("副将天赋升级成功.");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("副将天赋升级失败");
                    break;
            }
        }

        //副将品阶
        static public void ServantUpGradationRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Same two-way tip as the talent level-up handler, for a servant grade-up.
            int retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    FlyTipsWindow.PushFlyTips("副将升阶成功.");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("副将升阶失败");
                    break;
            }
        }

        //辅助副将
        static public void SetPrepareServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // The busy code gets its own tip; success repeats the fight-config check and pack
            // close of SetServantFightRsp, then runs the assist-servant guide step.
            int retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.RSP_SERVANT_STATUS_IS_BUSY:
                    FlyTipsWindow.PushFlyTips("设压阵副将失败,副将正忙.");
                    break;
                case (int)ErrorNoDefs.NULL:
                    GameObj.UseableDataManager.Instance.CheckServantFightConfig(World.Instance.RealLocalPlayer);
                    UIManager.Hide<ServantPackWindow>();
                    GuideManager.Instance.OnEquipAssistServantComplete();
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("设压阵副将失败");
                    break;
            }
        }

        static public void ServantReSetTrainRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            // Slot 1 is the result. Unknown codes show a generic reset failure tip and also log
            // the code.
            short retCode = Convert.ToInt16(parameters[1]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    FlyTipsWindow.PushFlyTips("重置成功！");
                    break;
                case (int)ErrorNoDefs.RSP_NOT_ENOUGH_MONEY:
                    FlyTipsWindow.PushFlyTips("钱不够！");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("副将重置失败");
                    DebugHelper.Log("副将训练失败 ERROR:" + retCode);
                    break;
            }
        }


        //送礼
        static public void SendHandselServant(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Opens HandselWindow for the servant id in slot 0, cast to short; in an unchecked
            // context values outside short range wrap.
            int id = Convert.ToInt32(parameters[0]);
            UIManager.Show<HandselWindow>((short)id);
        }

        //盟约招募
        static public void ServantCovenantEmployRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Success takes no client action in this handler; failure shows the code.
            int retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:

                    break;
                default:
                    FlyTipsWindow.PushFlyTips("盟约招募失败：ErrorCode = " + retCode);
                    break;
            }
        }

        //送礼选择
        static public void ChoseHandselServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Closes HandselWindow on success; failures are silent.
            int retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    UIManager.Hide<HandselWindow>();
                    break;
                default:
                    break;
            }
        }



        //副将升星
        static public void ServantGradeLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Success raises SERVANTPROMOTE and tells the guide a servant breach finished; failure
            // shows the code.
            int retCode = Convert.ToInt32(parameters[0]);
            switch ((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.NULL:
                    DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTPROMOTE] = true;
                    GuideManager.Instance.OnServantBreachComplete();
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("盟约升星失败：ErrorCode = " + retCode);
                    break;
            }
        }

        static public void ServantTransPowerRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 1)
            {
                return;
            }

            // Each power-transfer error has its own tip; unknown codes show the number after the
            // failure text.
            int retCode = Convert.ToInt32(parameters[0]);
            switch(retCode)
            {
                case (int)ErrorNoDefs.NULL:
                    FlyTipsWindow.PushFlyTips("传功成功");
                    break;
                case (int)ErrorNoDefs.RSP_TRANS_POWERS_FAILED:
                    FlyTipsWindow.PushFlyTips("传功失败:继承者等级已达上限/传功者经验不足");
                    break;
                case (int)ErrorNoDefs.RSP_TRANS_POWERS_FAILED_STATE_ERROR:
                    FlyTipsWindow.PushFlyTips("散功者状态不符");
                    break;
                case (int)ErrorNoDefs.RSP_TRANS_POWERS_FAILED_ITEM_ERROR:
                    FlyTipsWindow.PushFlyTips("传功失败:传功丹不足");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("传功失败：ErrorCode = " + retCode);
                    break;
            }
        }

        static public void AddCovenantRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 2)
            {
                return;
            }
            // Slot 0 is the covenant template id, slot 1 the amount added and slot 2 the reason;
            // like ChangeMoneyRsp, the gain popup is fed only for reasons the current scene
            // accepts.
            short covenantTemplateId = Convert.ToInt16(parameters[0]);
            short add_covenant_value = Convert.ToInt16(parameters[1]);
            sbyte reason = Convert.ToSByte(parameters[2]);
            
            if (World.Instance.GameScene != null && World.Instance.GameScene.CheckDataChangeReasons((DataChangeReasons)reason))
            {
                GetPromptPopUpWindow win = UIManager.Window<GetPromptPopUpWindow>();
                if (win != null)
                    win.AddGetCovenant(covenantTemplateId, add_covenant_value);
            }

        }

        /// <summary>
        /// Registers the shop group: shop info, purchases, price queries and power or energy
        /// purchases.
        /// </summary>
        static public void InitShopRpc(IEventPoolMgr pool)
        {
            //请求商城信息
            pool.Add(GetShopInfoRsp);
            //购买请求
            pool.Add(BuyCommodityRsp);
            //获取商品价格
            pool.Add(GetCommodityPriceRsp);
            //购买体力耐力
            pool.Add(RecoveryPowerOrEnergyRsp);
            
        }


        static public void RecoveryPowerOrEnergyRsp(EventParams runParams, params object[] parameters)
        {
            
            if(parameters.Length < 1)
            {
                return;
            }
            short retCode = Convert.ToInt16(parameters[0]);

            // Any code other than ErrorNoDefs.NULL picks a purchase error tip and returns. The
            // same table appears in BuyCommodityRsp, so a new purchase error has to be added to
            // both. Success shows a success tip.
            if(retCode != (int)ErrorNoDefs.NULL)
            {
                switch(retCode)
                {
                    case (int)ErrorNoDefs.RSP_BUY_COUNT_EXCEED_ITEM_LIMIT:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过物品购买数量");
                        break;
                    case (int)ErrorNoDefs.RSP_BUY_COUNT_EXCEED_DAILY_LIMIT:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过当天最大购买数量");
                        break;
                    case (int)ErrorNoDefs.RSP_COMMODITY_COUNT_ERROR:
                        FlyTipsWindow.PushFlyTips("购买失败: 商品不存在");
                        break;
                    case (int)ErrorNoDefs.RSP_ITEM_NOT_EXIST:
                        FlyTipsWindow.PushFlyTips("购买失败: 物品配置错误");
                        break;
                    case (int)ErrorNoDefs.RSP_LEVEL_SHORT:
                        FlyTipsWindow.PushFlyTips("购买失败: 购买等级不足");
                        break;
                    case (int)ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_GOLD_NOTE:
                        FlyTipsWindow.PushFlyTips("购买失败: 元宝不足");
                        break;
                    case (int)ErrorNoDefs.RSP_VIP_LEVEL_SHORT:
                        FlyTipsWindow.PushFlyTips("购买失败: VIP等级不足");
                        break;
                    default:
                        FlyTipsWindow.PushFlyTips("购买失败:"+retCode);
                        break;
                }
                return;
            }

            FlyTipsWindow.PushFlyTips("购买成功");
        }

        static public void GetCommodityPriceRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 1)
            {
                return;
            }
            // Slot 0 is the price and slot 1 the item class id.
            int price = Convert.ToInt32(parameters[0]);
            int itemClassId = Convert.ToInt32(parameters[1]);
            // The class id chooses the window that receives the price: power or energy restore
            // items go to QuickBuyWindow, the respawn item to ReliveWindow, the train reset item
            // to TrainConfirmWindow. Other ids reach none of these.
            if(itemClassId == GlobalConstCfgHelper.Instance.power_and_energy_restore_.energy_class_id_
                    || itemClassId == GlobalConstCfgHelper.Instance.power_and_energy_restore_.power_class_id_)
            {
                QuickBuyWindow win = UIManager.Window<QuickBuyWindow>();
                if(win != null)
                {
                    win.SetBuyPowerPrice(price);
                }
            }else if(itemClassId == GlobalConstCfgHelper.Instance.respawn_item_id_){
                ReliveWindow win = UIManager.Window<ReliveWindow>();
                if(win != null)
                {
                    win.FillBuyLiveData(price);
                }
            }
            else if (itemClassId == ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_)
            {
                TrainConfirmWindow win = UIManager.Window<TrainConfirmWindow>();
                if (win != null)
                {
                    win.SetResetItemPrice(price);
                }
            }

            // Independently of the class id, a shown HegemonyBuyItemWindow gets the price in both
            // labels; the bracketed codes in the text are color markup around the price and the
            // count.
            if (UIManager.Window<HegemonyBuyItemWindow>() && UIManager.Window<HegemonyBuyItemWindow>().IsShow())
            {
                UIManager.Window<HegemonyBuyItemWindow>().itemNum.text = "确定 [ffbf00]" + price + "[-]元宝 购买 [00ffff]1[-]个 令牌吗？";
                UIManager.Window<HegemonyBuyItemWindow>().itemNumTex.text = price.ToString();
            }
        }

        static public void GetShopInfoRsp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 2)
            {
                return;
            }

            // Slot 0 is the result and slot 1 the shop type. ErrorNoDefs.NULL and
            // RSP_SHOP_INTIALIZE are only logged; every code proceeds to the window update.
            short errcode = Convert.ToInt16(parameters[0]);
            sbyte type = Convert.ToSByte(parameters[1]);
            if(errcode == (int)ErrorNoDefs.NULL)
            {
                DebugHelper.Log("商城信息木有更新:" + errcode);
            }
            if(errcode == (int)ErrorNoDefs.RSP_SHOP_INTIALIZE)
            {
                DebugHelper.Log("商城信息更新:" + errcode);
            }

            // Point and currency shops share ShopWindow, battlefield and mall share
            // HeroShopWindow, and the arena uses PvpShopWindow; each gets command 1. Other shop
            // types reach no window.
            switch(type)
            {
                case (int)ShopTypes.SHOP_TYPE_POINT:
                case (int)ShopTypes.SHOP_TYPE_CURRENCY:
                    UIManager.Command<ShopWindow>(1);                   
                    break;
                case (int)ShopTypes.SHOP_TYPE_ARENA:
                    UIManager.Command<PvpShopWindow>(1);
                    break;
                case (int)ShopTypes.SHOP_TYPE_BATTLE_FIELD:
                case (int)ShopTypes.SHOP_TYPE_MALL:
                    UIManager.Command<HeroShopWindow>(1);
                    break;
            }
        }

        static public void BuyCommodityRsp(EventParams runParams,params object[] parameters)
        {
            if(parameters.Length < 1)
            {
                return;
            }
            short retCode = Convert.ToInt16(parameters[0]);
            // Any non-zero code shows a purchase error tip from the same table as
            // RecoveryPowerOrEnergyRsp and returns before any refresh.
            if(retCode != 0)
            {
                switch(retCode)
                {
                    case (int)ErrorNoDefs.RSP_BUY_COUNT_EXCEED_ITEM_LIMIT:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过物品购买数量");
                        break;
                    case (int)ErrorNoDefs.RSP_BUY_COUNT_EXCEED_DAILY_LIMIT:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过当天最大购买数量");
                        break;
                    case (int)ErrorNoDefs.RSP_COMMODITY_COUNT_ERROR:
                        FlyTipsWindow.PushFlyTips("购买失败: 商品不存在");
                        break;
                    case (int)ErrorNoDefs.RSP_ITEM_NOT_EXIST:
                        FlyTipsWindow.PushFlyTips("购买失败: 物品配置错误");
                        break;
                    case (int)ErrorNoDefs.RSP_LEVEL_SHORT:
                        FlyTipsWindow.PushFlyTips("购买失败: 购买等级不足");
                        break;
                    case (int)ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_GOLD_NOTE:
                        FlyTipsWindow.PushFlyTips("购买失败: 元宝不足");
                        break;
                    case (int)ErrorNoDefs.RSP_VIP_LEVEL_SHORT:
                        FlyTipsWindow.PushFlyTips("购买失败: VIP等级不足");
                        break;
                    default:
                        FlyTipsWindow.PushFlyTips("购买失败:"+retCode);
                        break;
                }
                return;
            }
            // Both ShopWindow and PvpShopWindow are refreshed on success, whichever is open.
            UIManager.Refresh<ShopWindow>();
            UIManager.Refresh<PvpShopWindow>();

            // When HegemonyBuyItemWindow is shown it is closed and HegemonyAbortProcessWindow is
            // reopened with its static lastItem.
            if (UIManager.Window<HegemonyBuyItemWindow>() && UIManager.Window<HegemonyBuyItemWindow>().IsShow())
            {
                UIManager.Window<HegemonyBuyItemWindow>().Hide();
                UIManager.Show<HegemonyAbortProcessWindow>(HegemonyAbortProcessWindow.lastItem);
            }
        }

        /// <summary>
        /// Registers the skill group: opening a skill operation and finishing its training.
        /// </summary>
        static public void InitSkillRpc(IEventPoolMgr pool)
        {
            //开启战技
            pool.Add(OnEnableSkillOp);
            //战技修炼
            pool.Add(OnSkillTrainComplete);
        }
        static public void OnEnableSkillOp(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 2)
                return;
            // Slot 0 is the operation type and slot 1 whether it opens. The switch on the player
            // always happens; only opening a non-zero type goes on to start its training.
            sbyte opType = Convert.ToSByte(parameters[0]);
            bool isOpen = Convert.ToBoolean(parameters[1]);

            LocalPlayer localPlayer = World.Instance.GameScene.GetRealLocalPlayer();
            localPlayer.SwitchSkillOp((SkillOpTypes)opType, isOpen);

            if(isOpen && opType != 0)
            {
                // A skill id of 0 is treated as none for the current servant, and a missing open
                // config gives no training scene; either stops before OnOpenSkillOp, which gets
                // the skill, type and the config's train_scene_no_.
                int skillID = localPlayer.CurrServant.GetSkillByOpType(opType);
                if (skillID == 0)
                {
                    return;
                }
                SkillOpenCfgData skillOpenData = SkillOpenCfgHelper.Instance.Get(opType);
                if (skillOpenData == null)
                {
                    return;
                }
                World.Instance.GameScene.OnOpenSkillOp(skillID, opType, skillOpenData.train_scene_no_);
            }
        }

        public static void OnSkillTrainComplete(EventParams runParams, params object[] parameters)
        {
            if(parameters.Length < 1)
            {
                return;
            }
            // Marks training for the given operation type as done on the real local player; this
            // handler only sets the flag to true.
            sbyte opType = Convert.ToSByte(parameters[0]);

            LocalPlayer localPlayer = World.Instance.GameScene.GetRealLocalPlayer();
            localPlayer.SetSkillTrainFlag((SkillOpTypes)opType, true);
        }


        /// <summary>
        /// Registers the task group: main, daily, achievement and emperor tasks, each with progress
        /// update, tracking set and delivery handlers.
        /// </summary>
        static public void InitTaskRpc(IEventPoolMgr pool)
        {
            //获取任务成功
            pool.Add(ObtainTaskRsp);
            //交任务
            pool.Add(DeliverTaskRsp);
            //刷新任务
            pool.Add(UpdateTaskTrackData);
            //设置任务跟踪列表
            pool.Add(SetTaskTrackData);
            //刷新日常任务
            pool.Add(UpdateDailyTaskTrackData);
            //设置日常跟踪列表
            pool.Add(SetDailyTaskTrackData);
            //交日常任务
            pool.Add(DeliverDailyTaskRsp);
            //刷新成就列表
            pool.Add(UpdateAchievementTrackData);
            //设置成就列表跟踪
            pool.Add(SetAchievementTrackData);
            //交成就
            pool.Add(DeliverDeliverAchievementRsp);
            //刷新皇城任务
            pool.Add(UpdateEmperorTaskTrackData);
            //设置皇城任务跟踪列表
            pool.Add(SetEmperorTaskTrackData);
            //交皇城任务
            pool.Add(DeliverEmperorTaskRsp);
        }

        static public void ObtainTaskRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;
            short taskID = Convert.ToInt16(parameters[0]);
            short code = Convert.ToInt16(parameters[1]);
            // The player comes from runParams.self cast to LocalPlayer, while the dirty flags in
            // these task handlers go through World.Instance.RealLocalPlayer. On success the player
            // takes the task and the scene's OnTaskComplete runs with the same id.
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            if (code == (int)ErrorNoDefs.NULL)
            {
                localPlayer.OnObtainTask(taskID);
                localPlayer.CurrScene.OnTaskComplete(localPlayer, taskID);
            }

        }

        static public void DeliverTaskRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;
            short taskID = Convert.ToInt16(parameters[0]);
            short code = Convert.ToInt16(parameters[1]);
            // On success the main task is delivered and OnTaskStateChange runs the main-task
            // follow-up; a non-zero code is ignored.
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            if (code == (int)ErrorNoDefs.NULL)
            {
                localPlayer.OnDeliverTask(taskID);
                OnTaskStateChange(TaskTypes.Main, localPlayer);
            }
        }

        static public void UpdateTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;
            // Update and Set variants come in pairs for main, daily, achievement and emperor
            // tasks; each passes the long task id and the int value to the matching player method
            // and raises that list's dirty flag.
            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateTaskTrackData(taskID, value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
        }

        static public void SetTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;
            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
           
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            // Main task tracking is set on the player, then the main list is marked dirty.
            localPlayer.SetTaskTrackData(taskID,value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true; 

        }

        static public void UpdateDailyTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;

            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
            // Daily-task progress update: the value goes to the player, then DailyTaskDirty is
            // raised.
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateDailyTaskTrackData(taskID, value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;
        }

        static public void SetDailyTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;
            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
           
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            // Daily-task tracking set; same slots and dirty flag as the daily update.
            localPlayer.SetDailyTaskTrackData(taskID,value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true; 

        }

        static public void DeliverDailyTaskRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;

            short taskID = Convert.ToInt16(parameters[0]);
            short code = Convert.ToInt16(parameters[1]);
            // On success the daily task is delivered and the shared daily follow-up runs,
            // refreshing the daily tag.
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            if (code == (int)ErrorNoDefs.NULL)
            {
                localPlayer.OnDeliverDailyTask(taskID);
                OnTaskStateChange(TaskTypes.Daily, localPlayer);
            }
        }

        static public void UpdateAchievementTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;

            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
            // Achievement progress update; AchievementTaskDirty is raised after the player method.
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateAchievementTrackData(taskID, value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;
        }

        static public void SetAchievementTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;


            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
           
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            // Achievement tracking set, with the same dirty flag as the achievement update.
            localPlayer.SetAchievementTrackData(taskID, value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;
            

        }

        static public void DeliverDeliverAchievementRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
                return;

            // Unlike DeliverTaskRsp there is no result code: the achievement is delivered as soon
            // as a task id arrives.
            short taskID = Convert.ToInt16(parameters[0]);
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.OnDeliverAchievement(taskID);
            OnTaskStateChange(TaskTypes.Achievement, localPlayer);
        }


        static public void UpdateEmperorTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;

            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
            // Emperor-task progress update, raising EmperorTaskDirty after the player method.
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateEmperotTaskTrackData(taskID, value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;
        }

        static public void SetEmperorTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
                return;
            long taskID = Convert.ToInt64(parameters[0]);
            int value = Convert.ToInt32(parameters[1]);
          
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            // Emperor-task tracking set, same slots and flag as the emperor update.
            localPlayer.SetEmperotTaskTrackData(taskID,value);
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true; 
        }

        static public void DeliverEmperorTaskRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
                return;

            // Like the achievement delivery, the emperor task is delivered without a result code
            // check.
            short taskID = Convert.ToInt16(parameters[0]);
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.OnDeliverEmperotTask(taskID);
            OnTaskStateChange(TaskTypes.Emperor, localPlayer);
        }


        protected  static void OnTaskStateChange(TaskTypes type, LocalPlayer localPlayer)
        {
            // Achievement, daily and emperor tasks mark their list dirty and refresh their tag
            // through UseableDataManager; main tasks only get the dirty flag. Each listed type
            // raises the TASK guide event.
            switch (type)
            {
                case TaskTypes.Achievement:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;    

                    GameObj.UseableDataManager.Instance.RefreshAchievementTaskTag(localPlayer);
                    GuideManager.Instance.RaiseGuide((sbyte)GuidEventTypes.TASK);
                    break;

                case TaskTypes.Daily:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;  
                    GameObj.UseableDataManager.Instance.RefreshDailyTaskTag(localPlayer);
                    GuideManager.Instance.RaiseGuide((sbyte)GuidEventTypes.TASK);
                    break;
                case TaskTypes.Emperor:
                    GameObj.UseableDataManager.Instance.RefreshEmperorTaskTag(localPlayer);
                    World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;
                    GuideManager.Instance.RaiseGuide((sbyte)GuidEventTypes.TASK);
                    break;
                case TaskTypes.Main:
               
                    World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
                    GuideManager.Instance.RaiseGuide((sbyte)GuidEventTypes.TASK);
                    break;
                default:
                    break;
            }

            // Runs for every call, including types with no case, so GuideManager hears of each
            // task state change.
            GuideManager.Instance.OnTaskStateChange();
        }
    }
}
