public enum UIButtonEvent
{
    Click = 0,    /*点击*/
    Press = 1,        /*按住*/
    LongPress = 2,    /*长按*/
    Drag = 3,          /*拖动*/
}
/// <summary>
/// Values run 0 to 7 in order, so an unset UIType reads as None.
/// </summary>
public enum UIType
{
    None,         //无类型，UI管理器无法操作
    Topest,       //只和MainUICanvas同级
    ModalDialog,  //提示框 至少和MainUICanvas同级
    Tab,          //tab窗口，点击返回键触发的关闭的窗口，非固定窗口
    FullScreen,   //全屏显示， 场景暂时不显示，占据整个场景的界面，关闭这个界面，场景继续显示
    BaseUI,       //基类窗口,固定窗口
    ReconnectDialog,      //掉线重连窗口
    Loading //加载界面
}

/// <summary>
/// UI的状态
/// </summary>
public enum UIWindowsState
{
    Show = 0,
    Hiden = 1,
    Destroy = 2,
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
