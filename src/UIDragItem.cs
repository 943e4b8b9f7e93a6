using UnityEngine;
public class UIDragItem : MonoBehaviour
{
    public UIDragView dview = null;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Forwards NGUI press events from this item to its drag view, if one is assigned.
    /// </summary>
    void OnPress(bool press)
    {
        if (dview != null)
        {
            dview.OnPress(press);
        }
    }
}
