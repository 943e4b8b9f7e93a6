/*
 * Two press relays that share MousePressArgs: UIMousePress raises Press on both press and release,
 * and UIMouseUP raises it only on release.
 */
using System;
using UnityEngine;

public class UIMousePress : UIEventBase
{
    public EventHandler<MousePressArgs> Press;
    public void OnPress(bool isDwon)
    {
        if (Press != null)
        {
            Press(this, new MousePressArgs() { IsDwon = isDwon, UserState = UserState });
        }
    }
}

public class UIMouseUP : UIEventBase
{
    public EventHandler<MousePressArgs> Press;
    public void OnPress(bool isDown)
    {
        // Presses are filtered out here, so IsDwon is always false in the arguments this class
        // sends.
        if (Press != null && !isDown)
        {
            Press(this, new MousePressArgs() { IsDwon = isDown, UserState = UserState });
        }
    }
}

public class MousePressArgs : UIEventArgs
{
    public bool IsDwon {
        get;
        set;
    } 
}
