// Stand-in game server: what a role brings into the city from the game's own config tables, and the notices it finds there.
using GameData.NetMsgDef;

namespace GameServer
{
    public static class Entering
    {
        public static void Register(Store store)
        {
            // The notices are the server's own list (Notices.cs); the board the client opens on
            // entering waits for them.
            GameSide.OnRpc("SendNoticeDataRequest", (link, role, args) =>
            {
                MsgMiscNoticeDataGC rsp = new MsgMiscNoticeDataGC();
                rsp.body_.notice_map_ = Notices.All();
                link.Send(rsp);
            });
        }

        /// <summary>
        /// A first servant learns the starting skills of its role (ServantCfg role row, skill_datas_)
        /// at their initial levels, as the client's intro does for its first servant.
        /// </summary>
        public static void LearnRoleSkills(ServantItemData servant)
        {
            ServantCfg cfg = Configs.Get<ServantCfg>("ServantCfg");
            ServantAttrCfg attr;
            ServantRoleCfgData role;
            if (!cfg.attr_base_cfgs_.TryGetValue(servant.class_id_, out attr) || !cfg.role_cfgs_.TryGetValue(attr.role_id_, out role))
                return;
            foreach (RoleSkillData skill in role.skill_datas_)
            {
                LearnedSkill learned = new LearnedSkill();
                learned.skill_id_ = skill.id_;
                learned.skill_level_ = (short)skill.init_level_;
                learned.op_type_ = skill.op_type_;
                servant.learned_skills_[skill.id_] = learned;
            }
        }
    }
}
