/*
 * Eight implicit values 0 to 7; each LEAVE member equals its ENTER counterpart plus four.
 */
namespace UserInterface.Windows
{
    /// <summary>
    /// 屏蔽考验界按钮与滑动条的通用UI状态机
    /// </summary>
    public enum PRESSTYPE
    {
        ENTER_GOLD1,
        ENTER_GOLD2,
        ENTER_SLIDER1,
        ENTER_SLIDER2,
        LEAVE_GOLD1,
        LEAVE_GOLD2,
        LEAVE_SLIDER1,
        LEAVE_SLIDER2
    }
}
