/*
 * Data holder pairing an attacker with a hurt amount and time.
 */
namespace GameObj.Components
{
    public class AiHurtInfo
    {
        public BaseObjectInfo attacker;
        public int hurt;
        public float recentHurtTime;
    }
}
