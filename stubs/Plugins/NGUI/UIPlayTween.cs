// Stand-in for NGUI's UIPlayTween: a component slot that the game stores and hands to Lua.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
}
