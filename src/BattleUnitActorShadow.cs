/*
 * Draws a simple projected shadow for a unit. Four corner objects under a child named
 * "shadowSimple" mark a Width by Length rectangle, and CalculateShadowGeometry shifts them along
 * the light direction down to a ground height sampled from the NavMesh, fading the shadow with
 * height. Start sets the shadow up only when a BattleUnitActorComponent is found on this object or
 * a parent. Corner offsets are applied only once, in Start, so SetShadowData must come before it
 * to place the corners. Each successful calculation registers the geometry with FS_ShadowManager.
 */
using UnityEngine;

public class BattleUnitActorShadow : FS_ShadowSimple
{
    public float terrainHeight = 1;
    public float Width = 1;
    public float Length = 1;
    float m_actorYValue = 0.0f;
    /// <summary>
    /// The ground height is sampled again only after the unit has moved at least 0.05 units
    /// vertically.
    /// </summary>
    float m_reSampleYInterval = 0.05f;
    Transform m_baseTransform;

    Vector3 origin0Offset;
    Vector3 origin1Offset;
    Vector3 origin2Offset;
    Vector3 origin3Offset;

    public void SetShadowData(string matName, Vector2 blUV, Vector2 trUV, float width, float length)
    {
        // The material is loaded again only when none is set or its name differs from the one
        // requested.
        if (null == shadowMaterial || matName != shadowMaterial.name) {
            shadowMaterial = Resources.Load(matName) as Material;
            if (shadowMaterial == null) {
                Debug.LogWarning("Shadow Material is not set for " + matName);
            }
        }
        // Turns the two UV corners into a rect. For bottom-left (0.25, 0.5) and top-right (0.75,
        // 1) this gives a width and height of 0.5.
        this.uvs = new Rect(blUV.x, blUV.y, trUV.x - blUV.x, trUV.y - blUV.y);

        this.Width = width;
        this.Length = length;

        float w2 = this.Width / 2;
        float l2 = this.Length / 2;

        // For a width of 2 and a length of 4, the corners are (1, 0, 2), (1, 0, -2), (-1, 0, -2)
        // and (-1, 0, 2), going around the rectangle.
        origin0Offset = new Vector3(w2, 0, l2);
        origin1Offset = new Vector3(w2, 0, -l2);
        origin2Offset = new Vector3(-w2, 0, -l2);
        origin3Offset = new Vector3(-w2, 0, l2);
    }
    void TrySampleNewTerrainHeight()
    {
        if(null == m_baseTransform)
        {
            return;
        }

        float newYValue = m_baseTransform.position.y;
 
        // Skipping small vertical changes avoids a NavMesh query on every frame.
        if(Mathf.Abs(m_actorYValue - newYValue) < m_reSampleYInterval)
        {
            return; 
        }

        m_actorYValue = newYValue; 

        NavMeshHit navHit;
        // Samples within 100 units using area mask 1, and lifts the result by 0.1 so the shadow
        // sits just above the ground.
        NavMesh.SamplePosition(transform.position, out navHit, 100, 1);
        terrainHeight = navHit.position.y + 0.1f;
    }

    void Start()
    {
        shadowHoverHeight = 0.0f;
        // The shadow fades out completely 3 units above the ground.
        maxProjectionDistance = 3.0f;
        var unitActorComponet = transform.GetComponentInParent<BattleUnitActorComponent>();
        if (null == unitActorComponet)
        {
            return;
        }
        m_baseTransform = unitActorComponet.transform;
        NavMeshHit navHit;
        NavMesh.SamplePosition(transform.position, out navHit, 100, 1);
        terrainHeight = navHit.position.y + 0.1f;

        InitChildObj();
    }

    public void BeginShadow()
    {
        this.isStatic = false;
    }

    public void StopShadow()
    {
        this.isStatic = true;
    }

    protected override void CalculateShadowGeometry()
    {
        // assume plane normal = {0,1,0}
        isGoodPlaneIntersect = false;

        if (shadowMaterial == null)
        {
            return;
        }

        // A horizontal light would mean dividing by a zero y component when projecting the
        // corners.
        if (lightDirection.y == 0.0f)
        {
            return;
        }

        TrySampleNewTerrainHeight(); 

        // do if enabled
        if (maxProjectionDistance > 0)
        {
            // Attenuation, with distance from ground plane.
            float actorHeight = this.gameObject.transform.position.y - this.terrainHeight;

            // An actor below the sampled ground casts no shadow.
            if (actorHeight < 0)
            {
                return;
            }
            // At a height of 1.5 with a maximum of 3, alpha is 0.5. Above 3 the factor turns
            // negative and no shadow is drawn.
            float attenuateFactor = 1.0f - actorHeight / this.maxProjectionDistance;

            // 约束在0~1之间
            if (attenuateFactor < 0)
            {
                return;
            }
            attenuateFactor = Mathf.Clamp01(attenuateFactor);

            this._color.a = attenuateFactor;

            // With given normal normal = {0,1,0}  equation of the plane is now
            // -> n ･ ( P - origin ) = 0
            // -> y = origin.y
            Vector3 Pshadow = lightDirection * Mathf.Abs(actorHeight / lightDirection.y);

            // The offset scales the light direction so its vertical part equals the height. For
            // light (0, -1, 1) at a height of 2, each corner moves by (0, -2, 2) and lands on the
            // ground plane.
            this._corners[0] = this.cornerGOs[0].transform.position + Pshadow;
            this._corners[1] = this.cornerGOs[1].transform.position + Pshadow;
            this._corners[2] = this.cornerGOs[2].transform.position + Pshadow;
            this._corners[3] = this.cornerGOs[3].transform.position + Pshadow;

            // A new mesh key is made only when the material or the static flag has changed, so
            // BeginShadow and StopShadow move the shadow to a different key.
            if (meshKey == null || meshKey.mat != shadowMaterial || meshKey.isStatic != isStatic)
            {
                meshKey = new FS_MeshKey(shadowMaterial, isStatic);
            }

            FS_ShadowManager.Manager().registerGeometry(this, meshKey);
            this.gizmoColor = Color.white;

            // The intersection is marked good only after the geometry has been registered.
            isGoodPlaneIntersect = true;

        }
        else
        {
            isGoodPlaneIntersect = false;
            this.gizmoColor = Color.red;
        }
    }
    void InitChildObj()
    {
        // The caster and its four corners are created only once, then parented at the origin of
        // this object so they follow its position and rotation.
        if (this.shadowCaster == null)
        {
            if (shadowCaster == null)
            {
                shadowCaster = new GameObject("shadowSimple");
                this.cornerGOs = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    GameObject conerGameObject = this.cornerGOs[i] = new GameObject("c" + i);
                    conerGameObject.transform.parent = shadowCaster.transform;
                }
                shadowCaster.transform.parent = this.transform;
                shadowCaster.transform.localPosition = Vector3.zero;
                shadowCaster.transform.localRotation = Quaternion.identity;
                shadowCaster.transform.localScale = Vector3.one;
            }
            this.Resize();
        }
    }
    void Resize()
    {
        // Copies the offsets from SetShadowData into the corners' local positions.
        this.cornerGOs[0].transform.localPosition = this.origin0Offset;
        this.cornerGOs[1].transform.localPosition = this.origin1Offset;
        this.cornerGOs[2].transform.localPosition = this.origin2Offset;
        this.cornerGOs[3].transform.localPosition = this.origin3Offset;
    }
}
