// Stand-in for NGUI's UIInput: only its validation callback type is used (by the Lua delegate factory).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);
}
