public enum UIButtonEvent
{
    Click = 0,    /*点击*/
    Press = 1,        /*按住*/
    LongPress = 2,    /*长按*/
    Drag = 3,          /*拖动*/
}
/// <summary>
/// 面板动画类型Id
/// </summary>
public enum PanelAnimationTypeId
{
    None = 0,
    Scale = 1,
    /// <summary>
    /// Position values sit 2 above PositionAnimationDirection, e.g. PositionFromLeft 4 pairs with
    /// FromLeft 2.
    /// </summary>
    PositionFromTop = 2,
    PositionFromBottom = 3,
    PositionFromLeft = 4,
    PositionFromRight = 5
}
/// <summary>
/// 线程状态
/// </summary>
public enum ThreadStatus
{
    FREE,
    WORKING,
}
