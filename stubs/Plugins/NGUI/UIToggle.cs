// Stand-in for NGUI's UIToggle (with the project's boundLuaName): a click flips it and runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public delegate bool Validate(bool choice);

    public string boundLuaName;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;

    // Message sent by UICamera.Notify on a click.
    void OnClick()
    {
        if (!enabled)
        {
            return;
        }
        mIsActive = !mIsActive;
        EventDelegate.Execute(onChange);
    }
}
