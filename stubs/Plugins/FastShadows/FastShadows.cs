// Stand-in for the Fast Shadows asset (FS_*): shadows work out their corners each frame and register them; no mesh is built or drawn.
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour
{
    public Material shadowMaterial;
    public Rect uvs;
    public bool isStatic;
    public float maxProjectionDistance;
    public float shadowHoverHeight;
    public Vector3 lightDirection = new Vector3(0f, -1f, 0f);
    public GameObject shadowCaster;
    public GameObject[] cornerGOs;
    public FS_MeshKey meshKey;
    public Color gizmoColor;
    public bool isGoodPlaneIntersect;
    public Color _color = Color.white;
    public Vector3[] _corners = new Vector3[4];

    private bool geometryDone;

    // A static shadow is worked out once; a moving one every frame.
    protected void LateUpdate()
    {
        if (!isStatic || !geometryDone)
        {
            geometryDone = true;
            CalculateShadowGeometry();
        }
    }

    protected virtual void CalculateShadowGeometry()
    {
    }
}

// Nothing is built or drawn from the registered geometry.
public class FS_ShadowManager : MonoBehaviour
{
    private static FS_ShadowManager manager;

    public static FS_ShadowManager Manager()
    {
        if (!manager)
        {
            manager = new GameObject("FS_ShadowManager").AddComponent<FS_ShadowManager>();
        }
        return manager;
    }

    public void registerGeometry(FS_ShadowSimple shadow, FS_MeshKey meshKey)
    {
    }
}

public class FS_MeshKey
{
    public Material mat;
    public bool isStatic;

    public FS_MeshKey(Material mat, bool isStatic)
    {
        this.mat = mat;
        this.isStatic = isStatic;
    }
}
