/*
 * Relays NGUI tooltip show/hide messages to the Tooltip handler, logging each state first.
 */
using System;
using UnityEngine;

public class UIMouseTooltip : UIEventBase
{
    public EventHandler<MouseTooltipArgs> Tooltip;
    public void OnTooltip(bool show)
    {
        Debug.Log(show);
        if (Tooltip != null)
        {
            // Unlike the other relays, UserState is not passed into these arguments.
            Tooltip(this, new MouseTooltipArgs() { IsShow = show });
        }
    }
}

public class MouseTooltipArgs : UIEventArgs
{
    public bool IsShow {
        get;
        set;
    }
}
