/*
 * Relays NGUI drag and drop messages to two handlers, each receiving the component's UserState.
 */
using System;
using UnityEngine;

public class UIMouseDrag : UIEventBase
{
    public EventHandler<UIEventArgs> OnDragBegin;
    public EventHandler<UIEventArgs> OnDragEnd;

    public GameObject TargetObject {
        get;
        set;
    }

    public void OnDrag(Vector2 delta)
    {
        // OnDrag arrives with every drag movement, so OnDragBegin is raised repeatedly and
        // TargetObject is cleared each time until OnDrop sets it to the object dropped on.
        TargetObject = null;
        if (OnDragBegin != null)
        {
            OnDragBegin(this, new UIEventArgs() { UserState = this.UserState });
        }
    }

    public void OnDrop(GameObject obj)
    {
        TargetObject = obj;
        if (OnDragEnd != null)
        {
            OnDragEnd(this, new UIEventArgs() { UserState = this.UserState });
        }
    }
}
