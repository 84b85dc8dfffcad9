// Building types and base-camp slot states of the hegemony data, as the sbyte values the messages carry.
namespace GameObj
{
    public static class HegemonyTypes
    {
        public const sbyte BASE_CAMP = (sbyte)HegemonyBuildType.BaseCamp;
    }

    public static class HegemonySlotTypes
    {
        public const sbyte HEGEMONY_SLOT_TYPE_NONE = (sbyte)PracticeStatus.NONE;
    }
}
