/*
 * Layer kinds numbered 0 to 9. MaxCount follows the last real layer, so it equals the layer count,
 * ten.
 */
namespace GameObj.Assistant
{
    /// <summary>
    /// 层类型
    /// </summary>
    public enum LayerType
    {
        Raycast = 0,
        Walkable = 1,
        Moveable = 2,
        StaticObject = 3,
        Transparent = 4,
        Helper = 5,
        UserInterface = 6,
        Custom1 = 7,
        Custom2 = 8,
        Custom3 = 9,
        MaxCount = 10,
    }
}
