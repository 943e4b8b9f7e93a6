using UnityEngine;

/// <summary>
/// Base of the NGUI event relays that Extensions adds (MouseClick, MousePress, MouseDrag...). Each
/// relay passes UserState on to its handlers so they can tell which element fired.
/// </summary>
public class UIEventBase : MonoBehaviour
{
    public object UserState
    {
        get;
        set;
    }
}
