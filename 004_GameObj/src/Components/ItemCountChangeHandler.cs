using GameData.DataDefs;

namespace GameObj.Components
{
    /// <summary>
    /// 道具数量变化回调
    /// </summary>
    public delegate void ItemCountChangeHandler(ItemDataBase item, int count, bool IsAdd);
}
