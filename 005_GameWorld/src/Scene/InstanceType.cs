// The job that LoginScene asks for when it creates a role: the one World.CreateLocalPlayer also uses (DEFAULT_JOBID).
namespace GameWorld.Scene
{
    public enum InstanceType
    {
        NearestCityType = 2,
    }
}
