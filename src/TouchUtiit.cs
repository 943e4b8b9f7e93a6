using UnityEngine;

using BullsEye.Touch;


public enum E_TouchType
{
    FingerDown,
    FingerUp,
    FingerHover,
    FingerTap,
    Drag,
    Pinch,
    Swipe,
    Twist
}
/// <summary>
/// Same order as the position members of PanelAnimationTypeId, offset by 2.
/// </summary>
public enum PositionAnimationDirection
{
    FromTop,
    FromBottom,
    FromLeft,
    FromRight
}
