/*
 * Relays an NGUI click on this object to the Click handler, attaching the component's UserState.
 */
using System;
using UnityEngine;

public class UIMouseClick : UIEventBase
{
    public EventHandler<UIEventArgs> Click;
    // Use this for initialization
    private void Start()
    {

    }

    void OnClick()
    {
        if (Click != null)
        {
            Click(this, new UIEventArgs() { UserState = this.UserState });
        }
    }
}
