// Stand-in for NGUI's UIToggle (with the project's boundLuaName): a click runs onChange; no checked state is shown.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public delegate bool Validate(bool choice);

    public string boundLuaName;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    // Message sent by UICamera.Notify on a click.
    void OnClick()
    {
        if (enabled)
        {
            EventDelegate.Execute(onChange);
        }
    }
}
