// Stand-in for NGUI's UIPopupList: only its legacy callback type is used (by the Lua delegate factory).
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public delegate void LegacyEvent(string val);
}
