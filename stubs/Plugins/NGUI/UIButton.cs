// Stand-in for NGUI's UIButton (with the project's EventData slot): a clickable marker; no colour states.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    // Data the game stores on the button before a click handler reads it back.
    public object EventData;
}
