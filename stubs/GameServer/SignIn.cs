// Stand-in game server's daily sign-in (the sign rows of ActivityCfg) and CD-key exchange (no key is ever valid).
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;
using GameObj.Configs;

namespace GameServer
{
    /// <summary>
    /// A sign-in claims the next day of the month's sign rows, once a calendar day: the day's gold,
    /// silver and reward items join the role, its sign events run, MsgMiscActivityChangeGC tells the
    /// client of the new counts, and OnAddActivity(code) answers the call.
    /// </summary>
    public static class SignIn
    {
        public static void Register(Store store)
        {
            GameSide.OnRpc("ActivitySignUp", (link, role, args) => SignUp(link, store, role, (short)ActivityType.SignActivity));
            GameSide.OnRpc("ActivityCostSignUp", (link, role, args) => SignUp(link, store, role, (short)ActivityType.CostSignActivity));

            // No CD key was ever issued here, so every code is a wrong one.
            GameSide.OnRpc("SendCDKeyExchange", (link, role, args) =>
            {
                short code = (short)ErrorNoDefs.RSP_CDKEY_INCORRECT;
                Console.WriteLine("CD key '" + (args.Length > 0 ? args[0] : "") + "' of role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, "CDKeyExchangeRsp", code);
            });

            Handsel.Register(store);
        }

        static void SignUp(Link link, Store store, Role role, short activityId)
        {
            short code = Sign(link, store, role, activityId);
            Console.WriteLine("Sign-in to activity " + activityId + " of role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "OnAddActivity", code);
        }

        /// <summary>
        /// The day claimed is the one at the role's count of sign-ins this month, in the order the
        /// month's rows stand (as the client lists them); a new month starts the count again.
        /// </summary>
        static short Sign(Link link, Store store, Role role, short activityId)
        {
            ActivityCfgData cfg = Activities.Config(activityId);
            if (cfg == null)
                return (short)ErrorNoDefs.RET_ACTIVITY_NO_EXIT;
            ActivityStatus status = Activities.Status(role, activityId);
            DateTime now = DateTime.Now;
            DateTime last = DateTimeOffset.FromUnixTimeSeconds(status.last_play_time).LocalDateTime;
            bool signed = status.last_play_time > 0;
            if (signed && last.Date == now.Date)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            int done = signed && last.Year == now.Year && last.Month == now.Month ? status.done_count_ : 0;

            Map<sbyte, ActivitySignCountData> month;
            if (!ActivityCfgDataHelp.GetSignData(cfg).sign_reward_.TryGetValue((sbyte)now.Month, out month) || done >= month.Count)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            ActivitySignCountData day = new List<ActivitySignCountData>(month.Values)[done];
            if (role.Info.daily_charge_ < day.need_day_charge_)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;

            status.done_count_ = done + 1;
            status.cur_count_ = 1;
            status.last_play_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            status.enable = true;
            Activities.Keep(link, role, activityId, status);

            Reward(link, store, role, day);
            RunEvents(link, role, day.sign_events_);
            return 0;
        }

        /// <summary>
        /// Gold and silver, then the reward items: bag items, or servants (the two kinds the
        /// client's sign list shows).
        /// </summary>
        static void Reward(Link link, Store store, Role role, ActivitySignCountData day)
        {
            if (day.gold_ > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, day.gold_);
            if (day.silver_ > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, day.silver_);
            foreach (ActivityRewardItem item in day.reward_items_)
            {
                if (item.item_type_ == (sbyte)ActivityRewardItemType.SERVANT)
                {
                    for (int i = 0; i < item.count_; ++i)
                        Goods.AddServant(link, store, role, (short)item.class_id_, DataChangeReasons.SIGN_UP_REWARD);
                }
                else if (item.item_type_ == (sbyte)ActivityRewardItemType.ITEM)
                    Goods.AddItem(link, store, role, item.class_id_, item.count_, DataChangeReasons.SIGN_UP_REWARD);
            }
        }

        /// <summary>
        /// A day's sign events, calls "Name(argument)" joined by ';'. The one the server knows is
        /// SendHandselServant(lib): it offers the role the servants of that handsel lib.
        /// </summary>
        static void RunEvents(Link link, Role role, string events)
        {
            foreach (string call in (events ?? "").Split(';'))
            {
                string e = call.Trim();
                const string Offer = "SendHandselServant(";
                if (e.StartsWith(Offer) && e.EndsWith(")"))
                    Handsel.Offer(link, role, short.Parse(e.Substring(Offer.Length, e.Length - Offer.Length - 1)));
                else if (e != "")
                    Console.WriteLine("Sign event '" + e + "' is not one the server runs");
            }
        }
    }
}
