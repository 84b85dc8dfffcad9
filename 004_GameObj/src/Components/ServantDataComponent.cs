/*
 * Servant data component that adds equipment and skill-learn dirty flags. Its Update override does
 * nothing except clear every flag, both its own and the base class's.
 */
namespace GameObj.Components
{
    public class ServantDataComponent : CreatureDataComponent
    {
        private ServantInfo servantData;

        public ServantDataComponent(ServantInfo info)
            : base(info)
        {
            servantData = info;
        }
        public bool EquipDataDirty { get; set; }
        public bool SkillLearnDataDirty { get; set; }
        protected override void ResetDirtyFlags()
        {
            base.ResetDirtyFlags();
            EquipDataDirty = false;
            SkillLearnDataDirty = false;
        }

        public override void Update(Creature creature)
        {
            ResetDirtyFlags();
        }
    }
}
