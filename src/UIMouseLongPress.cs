using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Raises LongPress once when a press is held for LongPressTime seconds. Releasing or starting a
/// drag before that cancels it. Installed by Extensions.MouseLongPress.
/// </summary>
public class UIMouseLongPress : UIEventBase
{
    // Same hold time as UIEventSender's long press.
    const float LongPressTime = 0.5f;

    public EventHandler<UIEventArgs> LongPress;

    private Coroutine mPressCrtn;

    /// <summary>
    /// Invoked by NGUI's OnPress message.
    /// </summary>
    public void OnPress(bool isDown)
    {
        CancelPress();
        if (isDown)
        {
            mPressCrtn = StartCoroutine(WaitLongPress());
        }
    }

    public void OnDragStart()
    {
        CancelPress();
    }

    void OnDisable()
    {
        CancelPress();
    }

    void CancelPress()
    {
        if (mPressCrtn != null)
        {
            StopCoroutine(mPressCrtn);
            mPressCrtn = null;
        }
    }

    IEnumerator WaitLongPress()
    {
        yield return new WaitForSeconds(LongPressTime);
        mPressCrtn = null;
        LongPress?.Invoke(this, new UIEventArgs() { UserState = this.UserState });
    }
}
