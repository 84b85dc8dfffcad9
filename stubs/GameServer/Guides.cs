// Stand-in for the game server's records of a role's guides and opened functions: the guides it finished, its game functions and its skill operations.
using System;

namespace GameServer
{
    /// <summary>
    /// Keeps in the role's info what the client tells of its guides and opened functions, so the
    /// next login and entry hand it back: a finished guide does not run again, an opened function
    /// stays open.
    /// </summary>
    public static class Guides
    {
        public static void Register(Store store)
        {
            GameSide.OnRpc("CompleteGuide", (link, role, args) =>
            {
                int guideId = args.Length > 0 ? Convert.ToInt32(args[0]) : 0;
                if (!IsGuide(guideId))
                {
                    Console.WriteLine("CompleteGuide " + guideId + " of role " + role.Info.id_ + ": no such guide");
                    return;
                }
                SetGuideEnd(role.Info, guideId);
                Console.WriteLine("CompleteGuide " + guideId + " recorded for role " + role.Info.id_);
            });

            GameSide.OnRpc("OnEnableGameFunction", (link, role, args) =>
            {
                int function = args.Length > 0 ? Convert.ToInt32(args[0]) : -1;
                if (function <= (int)GameFunctionTypes.ANCHOR || function >= (int)GameFunctionTypes.MAX)
                {
                    Console.WriteLine("Game function " + function + " of role " + role.Info.id_ + ": no such function");
                    return;
                }
                role.Info.functions_switch_ |= 1 << function;
                Console.WriteLine("Game function " + function + " opened for role " + role.Info.id_);
            });

            GameSide.OnRpc("OnEnableSkillOp", (link, role, args) =>
            {
                int opType = args.Length > 0 ? Convert.ToInt32(args[0]) : -1;
                bool enable = args.Length > 1 && Convert.ToBoolean(args[1]);
                if (opType < 0 || opType >= (int)SkillOpTypes.MAX)
                {
                    Console.WriteLine("Skill operation " + opType + " of role " + role.Info.id_ + ": no such operation");
                    return;
                }
                if (enable)
                    role.Info.skills_switch_ |= (short)(1 << opType);
                else
                    role.Info.skills_switch_ &= (short)~(1 << opType);
                Console.WriteLine("Skill operation " + opType + (enable ? " opened" : " closed") + " for role " + role.Info.id_);
            });
        }

        /// <summary>
        /// A guide of the client's GuidesCfg table.
        /// </summary>
        static bool IsGuide(int guideId)
        {
            foreach (var guides in Configs.Get<GuideCfgData>("GuidesCfg").guide_map_.Values)
            {
                if (guides.Exists(guide => guide.id_ == guideId))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The client's layout of intro_data_ (LocalPlayer.SetGuideEnd): one bit a guide, eight
        /// guides a byte, guide 1 in bit 0 of byte 0.
        /// </summary>
        static void SetGuideEnd(FullPlayerInfo info, int guideId)
        {
            int part = (guideId - 1) / 8;
            while (info.intro_data_.Count <= part)
                info.intro_data_.Add(0);
            info.intro_data_[part] = (sbyte)(info.intro_data_[part] | (1 << ((guideId - 1) % 8)));
        }
    }
}
