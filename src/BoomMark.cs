/*
 * Spawns a timed ground decal that fades in, holds, fades out and then goes back to a pool.
 * InstanceBoomMark takes an object from BoomMarkPool, places it and sizes it through InitData, and
 * the caller must then call BeginBoomMark to enter the init state. Each CalculateShadowGeometry
 * call advances the current state by one frame and registers the quad with FS_ShadowManager. Each
 * state object edits the shared _color alpha and moves to the next state when its timer drops
 * below zero. The fade state hands over null, which returns the object to the pool.
 */
using UnityEngine;

public class BoomMark : FS_ShadowSimple 
{
    public float    Width = 2.0f;
    public float    Length = 2.0f;

    Vector3 origin0Offset;
    Vector3 origin1Offset;
    Vector3 origin2Offset;
    Vector3 origin3Offset;

    /// <summary>
    /// One instance of each state belongs to each BoomMark, and GotoState fills in m_boomMark
    /// before the first BeginState.
    /// </summary>
    abstract class BoomMarkState
    {
        public BoomMark m_boomMark;
        protected float m_countTime;

        public abstract void BeginState();
        public abstract void EndState();

        protected virtual void Update()
        {
            //do nothing
        }

        /// <summary>
        /// Update runs with the count already reduced, before the switch, so the last frame of a
        /// state still sets alpha. EndState calls GotoState, and that calls the next state's
        /// BeginState right away.
        /// </summary>
        public void UpdateState()
        {
            m_countTime -= Time.deltaTime;
            Update();
            if (m_countTime < 0)
            {
                EndState();
            }
        }
    }

    class BoomMarkInitState:BoomMarkState
    {
        public override void BeginState()
        {
            m_countTime = m_boomMark.m_initTime;

            m_boomMark.RunBoomMark();
        }

        public override void EndState()
        {
            m_boomMark.GotoState(m_boomMark.persistState);
        }

        protected override void Update()
        {
            // A zero duration would divide by zero, so alpha is set straight to full.
            if (m_boomMark.m_initTime == 0)
            {
                m_boomMark._color.a = 1.0f;
                return;
            }

            // Alpha rises from 0 to 1. With an m_initTime of 1 and 0.25 s gone, m_countTime is
            // 0.75 and alpha is 0.25.
            m_boomMark._color.a = 1.0f - m_countTime / m_boomMark.m_initTime;
        }
    }

    class BoomMarkPersistState : BoomMarkState
    {
        public override void BeginState()
        {
            m_countTime = m_boomMark.m_persistTime;
        }

        public override void EndState()
        {
            m_boomMark.GotoState(m_boomMark.fadeState);
        }
    }

    class BoomMarkFadeState : BoomMarkState
    {
        public override void BeginState()
        {
            m_countTime = m_boomMark.m_fadeOutTime;

            m_boomMark.RunBoomMark();
        }

        public override void EndState()
        {
            m_boomMark.GotoState(null);
        }

        protected override void Update()
        {
            if (m_boomMark.m_fadeOutTime == 0)
            {
                return;
            }

            // Alpha falls from 1 to 0. With an m_fadeOutTime of 2 and 0.5 s gone, alpha is 0.75.
            m_boomMark._color.a = m_countTime / m_boomMark.m_fadeOutTime;
        }
    }

    BoomMarkState m_curState;

    float m_initTime = 1.0f;
    float m_persistTime = 1.0f;
    float m_fadeOutTime = 1.0f;

    float terrainHeight = 1.0f;

    void InitData(float width, float length, float initTime,float persistTime,float fadeOutTime)
    {
        Width = width;
        Length = length;

        m_initTime = initTime;
        m_persistTime = persistTime;
        m_fadeOutTime = fadeOutTime;
                
        float halfWidth = Width / 2.0f;
        float halfLength = Length / 2.0f;

        // The offsets span a rectangle centred on the mark in the XZ plane, taken in turn around
        // its edge. A width of 2 and a length of 4 give corners at (±1, 0, ±2).
        origin0Offset = new Vector3(halfWidth, 0, halfLength);
        origin1Offset = new Vector3(halfWidth, 0, -halfLength);
        origin2Offset = new Vector3(-halfWidth, 0, -halfLength);
        origin3Offset = new Vector3(-halfWidth, 0, halfLength);
    }

    BoomMarkInitState initState = new BoomMarkInitState();
    BoomMarkPersistState persistState = new BoomMarkPersistState();
    BoomMarkFadeState fadeState = new BoomMarkFadeState();

    void GotoState(BoomMarkState state)
    {
        m_curState = state;

        // A null state ends the cycle. The object is marked static and handed back to the pool.
        if (null == m_curState)
        {
            StopBoomMark();

            //recycle boom mark object
            BoomMarkPool pool = Singleton<BoomMarkPool>.getInstance();
            pool.RemoveGameObject(gameObject);

            return;
        }

        // The state fields are created in field initializers, which cannot reference this, so the
        // owner is set here on first use.
        if (null == m_curState.m_boomMark)
        {
            m_curState.m_boomMark = this;
        }

        m_curState.BeginState();
    }

    public void BeginBoomMark()
    {
        GotoState(initState);
        TrySampleNewTerrainHeight();
    }

    void TrySampleNewTerrainHeight()
    {
        NavMeshHit navHit;
        // The search goes up to 10000 units, and 1 is the area mask. The mark's height comes from
        // the sampled point, not from its own transform.
        NavMesh.SamplePosition(transform.position, out navHit, 10000, 1);

        terrainHeight = navHit.position.y + shadowHoverHeight;
    }
    
    // Use this for initialization
    void Awake()
    {
        if (shadowMaterial == null)
        {
            shadowMaterial = (Material)Resources.Load("Materials/tex_crater");
            if (shadowMaterial == null)
            {
                Debug.LogWarning("Shadow Material is not set for " + name);
            }
        }

        // A pooled object starts out static until BeginBoomMark runs.
        StopBoomMark();
    }

    void Start()
    {
        shadowHoverHeight = 0.1f;
        _color.a = 1.0f;
    }

    void RunBoomMark()
    {
        // isStatic is part of the mesh key, so changing it makes DrawBoomMark build a new
        // FS_MeshKey.
        isStatic = false;
    }

    void StopBoomMark()
    {
        isStatic = true;
    }

    /// <summary>
    /// Each call advances the state machine by one frame, and the draw happens after that.
    /// </summary>
    protected override void CalculateShadowGeometry()
    {
        if (m_curState != null)
        {
            m_curState.UpdateState();

            DrawBoomMark();
        }
        else
        {
            StopBoomMark();
        }
    }

    void DrawBoomMark()
    {
        if (shadowMaterial == null)
            return;

        if (lightDirection.y == 0)
            return;

        // A fully transparent mark is not registered at all.
        if (_color.a == 0)
            return;

        float halfWidth = Width / 2.0f;
        float halfLength = Length / 2.0f;

        Vector3 p = new Vector3(transform.position.x, terrainHeight, transform.position.z);

        _corners[0] = p + origin0Offset;
        _corners[1] = p + origin1Offset;
        _corners[2] = p + origin2Offset;
        _corners[3] = p + origin3Offset;

        if (meshKey == null || meshKey.mat != shadowMaterial || meshKey.isStatic != isStatic)
        {
            meshKey = new FS_MeshKey(shadowMaterial, isStatic);
        }

        FS_ShadowManager.Manager().registerGeometry(this, meshKey);
    }

    static GameObject boomMarkRoot = null;
    /// <summary>
    /// The root is looked up by name or created once, then cached in a static field.
    /// </summary>
    static GameObject GetBoomMarkInstanceRoot()
    {
        if (null == boomMarkRoot)
        {
            boomMarkRoot = GameObject.Find("BoomMarkInstance_Root");
            if (null == boomMarkRoot)
            {
                boomMarkRoot = new GameObject("BoomMarkInstance_Root");
            }
        }

        return boomMarkRoot;
    }

    /// <summary>
    /// Returns null when the pool gives no object or the object has no BoomMark. The mark stays
    /// idle until BeginBoomMark is called.
    /// </summary>
    public static BoomMark InstanceBoomMark(Vector3 pos,float width,float length,float initTime,float persistTime,float fadeOutTime)
    {
        BoomMarkPool pool = Singleton<BoomMarkPool>.getInstance();

        GameObject obj = pool.GetGameObject();

        if (null != obj)
        {
            GameObject parantObj = GetBoomMarkInstanceRoot();
            if (null == parantObj)
            {
                return null;
            }

            obj.transform.parent = parantObj.transform;
            obj.transform.position = pos;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            BoomMark boomMark = obj.GetComponent<BoomMark>();

            if (null == boomMark)
            {
                return null;
            }

            boomMark.InitData(width,length,initTime,persistTime,fadeOutTime);
            return boomMark;
        }

        return null; 
    }
}
