/*
 * Sets the render queue of this object's renderer, or of every renderer below it, when the
 * component wakes or when `UpdateSetting` is called again.
 */
using UnityEngine;

/// <summary>
/// 动态调整渲染队列
/// </summary>
public class RenderQueueSetting : MonoBehaviour {
    public int RenderQueue = 0;
    public bool IsSetChildren = false;

    void Awake()
    {
        UpdateSetting();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

    }

    public void UpdateSetting()
    {
        if (IsSetChildren)
        {
            Renderer[] children = GetComponentsInChildren<Renderer>();
            // A queue value of zero or below leaves materials unchanged.
            if (RenderQueue > 0)
            {
                for (int i = 0; i < children.Length; i++)
                {
                    // Reading `Renderer.material` gives this renderer its own material instance,
                    // so shared materials elsewhere keep their queue.
                    if(children[i]!=null&&children[i].material!=null)
                        children[i].material.renderQueue = RenderQueue;
                }
            }
        }
        else
        {
            Renderer render = GetComponent<Renderer>();
            if (RenderQueue > 0 && render!=null && render.material != null)
            {
                render.material.renderQueue = RenderQueue;
            }
        }
    }
}
