/*
 * Lists the four edges a position animation can start from.
 */
using UnityEngine;



public enum PositionAnimationDirection
{
    FromTop,
    FromBottom,
    FromLeft,
    FromRight
}
