// Stand-in for Unity's immediate-mode GUI: nothing is drawn.
namespace UnityEngine
{
    public static partial class GUI
    {
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text) { }
    }
}
