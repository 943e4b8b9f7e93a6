// Stand-in for the Fast Shadows asset (FS_*): shadows work out their corners each frame and register them; no mesh is built or drawn.
using System.Collections.Generic;
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour
{
    public Material shadowMaterial;
    public Rect uvs = new Rect(0f, 0f, 1f, 1f);
    public bool isStatic;
    public float maxProjectionDistance;
    public float shadowHoverHeight;
    public Vector3 lightDirection = new Vector3(0f, -1f, 0f);
    public GameObject shadowCaster;
    public GameObject[] cornerGOs;
    public FS_MeshKey meshKey;
    public Color gizmoColor = Color.white;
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

public class FS_ShadowManager : MonoBehaviour
{
    private static FS_ShadowManager manager;

    // The mesh key that each shadow registered last; nothing is built or drawn from it.
    private readonly Dictionary<FS_ShadowSimple, FS_MeshKey> registered = new Dictionary<FS_ShadowSimple, FS_MeshKey>();

    public static FS_ShadowManager Manager()
    {
        if (ReferenceEquals(manager, null) || !manager)
        {
            manager = FindObjectOfType<FS_ShadowManager>();
            if (ReferenceEquals(manager, null) || !manager)
            {
                manager = new GameObject("FS_ShadowManager").AddComponent<FS_ShadowManager>();
            }
        }
        return manager;
    }

    public void registerGeometry(FS_ShadowSimple shadow, FS_MeshKey meshKey)
    {
        registered[shadow] = meshKey;
    }

    private void LateUpdate()
    {
        List<FS_ShadowSimple> gone = new List<FS_ShadowSimple>();
        foreach (FS_ShadowSimple shadow in registered.Keys)
        {
            if (!shadow)
            {
                gone.Add(shadow);
            }
        }
        foreach (FS_ShadowSimple shadow in gone)
        {
            registered.Remove(shadow);
        }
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
