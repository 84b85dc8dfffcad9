// Jobs as CreatureInfo.job_type_ holds them: each job beats the next one, and the warrior, the last, beats the magic job, the first.
namespace GameWorld.GameEvents
{
    public enum JOBTYPE
    {
        JOB_MAGIC = 0,
        JOB_WARRIOR = 2,
    }
}
