/*
 * Values are distinct powers of two, so contents can be OR-combined.
 */
namespace UserInterface.Common
{
    /// <summary>
    /// 头顶提示的显示内容
    /// </summary>
    public enum HeadTipsContent
    {
        Name = 1,
        NormalHP = 2,
        BossHP = 4,
    }
}
