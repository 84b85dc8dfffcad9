// Stand-in game server's handsel servants: a role offered the servants of a HandselCfgData lib chooses one, who joins it.
using System;
using GameData.NetMsgDef;

namespace GameServer
{
    public static class Handsel
    {
        public static void Register(Store store)
        {
            // ChoseHandselServant(lib, servant class): codes the client's handler reads, 0 closes
            // its window.
            GameSide.OnRpc("ChoseHandselServant", (link, role, args) =>
            {
                short lib = args.Length > 0 ? Convert.ToInt16(args[0]) : (short)-1;
                short classId = args.Length > 1 ? Convert.ToInt16(args[1]) : (short)0;
                int code = Choose(link, store, role, lib, classId);
                Console.WriteLine("Handsel " + lib + " servant " + classId + " chosen by role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, "ChoseHandselServantRsp", code);
            });
        }

        /// <summary>
        /// Offers the role the servants of a handsel lib: the offer stays the role's
        /// (handsel_servants_id_, which shows it again on the next entry into the city) until one is
        /// chosen, and SendHandselServant(lib) opens the client's HandselWindow.
        /// </summary>
        public static void Offer(Link link, Role role, short lib)
        {
            role.Info.handsel_servants_id_ = lib;
            Console.WriteLine("Handsel " + lib + " offered to role " + role.Info.id_);
            GameSide.SendRpc(link, "SendHandselServant", (int)lib);
        }

        static int Choose(Link link, Store store, Role role, short lib, short classId)
        {
            HandselServantCfgData offered;
            if (lib == -1 || lib != role.Info.handsel_servants_id_ || !Configs.Get<HandselCfgData>("HandselCfgData").gain_servants_lib_.TryGetValue(lib, out offered))
                return (int)ErrorNoDefs.RET_SERVANT_INVALID_OPERATION;
            if (!offered.gain_servants_.ContainsKey(classId))
                return (int)ErrorNoDefs.RET_SERVANT_CONFIG_NOT_EXIT;
            role.Info.handsel_servants_id_ = -1;
            Goods.AddServant(link, store, role, classId, DataChangeReasons.SERVANT_HANDSEL);
            return (int)ErrorNoDefs.NULL;
        }
    }
}
