// How a servant came by a learned skill (LearnedSkill.op_type_); 0 is a skill it was given at the start.
namespace GameObj
{
    public static class LearnSkillOpType
    {
        public const sbyte LEARNED_SKILL_OP_TYPE_GROW_UP = 1;       // 培养
        public const sbyte LEARNED_SKILL_OP_TYPE_INHERIT_MIX = 2;   // 融合
        public const sbyte LEARNED_SKILL_OP_TYPE_INHERIT = 3;       // 继承
    }
}
