// Stand-in for NGUI's UIViewport: keeps the camera that the viewport would follow; renders nothing.
using UnityEngine;

public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
}
