// Stand-in for the T4M terrain asset (T4MObjSC, T4MLodObjSC, T4MBillBObjSC): keeps the terrain settings it is given; no LOD, billboard or layer culling runs.
using UnityEngine;

public class T4MObjSC : MonoBehaviour
{
    public string ConvertType = "";
    public bool EnabledLODSystem;
    public Vector3[] ObjPosition;
    public T4MLodObjSC[] ObjLodScript;
    public int[] ObjLodStatus;
    public float MaxViewDistance;
    public float LOD2Start;
    public float LOD3Start;
    public float Interval;
    public Transform PlayerCamera;
    public int Mode;
    public int Master;
    public bool enabledBillboard;
    public Vector3[] BillboardPosition;
    public float BillInterval;
    public int[] BillStatus;
    public float BillMaxViewDistance;
    public T4MBillBObjSC[] BillScript;
    public bool enabledLayerCul;
    public float BackGroundView;
    public float FarView;
    public float NormalView;
    public float CloseView;
    public int Axis;
    public bool LODbasedOnScript;
    public bool BilBbasedOnScript;
    public Material T4MMaterial;
    public MeshFilter T4MMesh;
    public Color TranslucencyColor;
    public Vector4 Wind;
    public float WindFrequency;
    public float GrassWindFrequency;
    public bool ActiveWind;
    public bool LayerCullPreview;
    public bool LODPreview;
    public bool BillboardPreview;
    public Texture2D T4MMaskTex2d;
    public Texture2D T4MMaskTexd;

    // The real script sets up culling and shader values here; nothing of that is simulated.
    public void Awake()
    {
    }
}

// A T4M object with levels of detail; no LOD switching is simulated.
public class T4MLodObjSC : MonoBehaviour
{
}

// A T4M billboard object; no billboard turning is simulated.
public class T4MBillBObjSC : MonoBehaviour
{
}
