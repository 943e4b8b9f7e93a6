/*
 * Area marker for a skill. StartDrag shows it, scaled to the radius, and while IsDraging is set
 * Update moves it to where the mouse ray hits the terrain layer; StopDrag hides it.
 */
using UnityEngine;


public class DrawSkillAreaTip : MonoBehaviour {
    public float R = 15f;
    public bool IsDraging = false;

    private MeshRenderer meshRender;
    private LineRenderer lineRender;
    private LayerMask layermask;

    void Start()
    {
        // The mask has only the "terrainLayer" bit set, so the raycast ignores everything else.
        layermask = 1 << (LayerMask.NameToLayer("terrainLayer"));
    }
    void Update()
    {
        if (IsDraging)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000, layermask.value))
            {
                // Puts the marker 3 units from the hit point, back toward the ray origin, so it
                // sits on the camera side of the ground.
                Vector3 dir = (ray.origin - hit.point).normalized;
                transform.position = hit.point + dir * 3f;
            }
        }
    }

    public void StartDrag(float radius)
    {
        this.gameObject.SetActive(true);
        // Scales X and Z by the radius and keeps Y at 1.
        this.transform.localScale = new Vector3(radius, 1, radius);
        IsDraging = true;
    }

    public void StopDrag()
    {
        IsDraging = false;
        this.gameObject.SetActive(false);
    }
}
