// Stand-in for Unity's QualitySettings, GL render state and TextAlignment that the UI sets: the values are kept, nothing is drawn.
namespace UnityEngine
{
    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    public static partial class QualitySettings
    {
        private static int ms_Level = 0;

        public static void SetQualityLevel(int index)
        {
            ms_Level = index;
        }
    }

    public static partial class GL
    {
        public static bool wireframe { get; set; }
    }
}
