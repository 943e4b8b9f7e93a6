/*
 * Exposes Unity engine operations to Lua scripts through one component that Instance creates on
 * first use and marks to survive scene loads. Lua callbacks arrive in two forms. Asset loads carry
 * a LuaFunction object through ResourceManager and back into OnArtCallbackLua. UI and input
 * handlers instead store a function name and resolve it through the CGameApp taken from the "Main"
 * object in Start, looking it up each time the event fires. The remaining members are thin
 * wrappers for raycasts, materials and shaders, navmesh queries, area tests and object helpers,
 * and they return null or a (-1000,-1000,-1000) vector when nothing is found.
 */
using UnityEngine;
using System;
using Framework;
using ZenroZa.Game;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


public class CallLuaScript : MonoBehaviour
{
    Camera uiCamera;
    Transform mTrans;
    Vector3 m_publicEndPos;
    /// <summary>
    /// Every name-based Lua lookup below goes through this field, so handlers that fire before
    /// Start has found a "Main" object with CGameApp have no script host to call into.
    /// </summary>
    CGameApp m_gameApp = null;

    static CallLuaScript m_iInstance = null;
    public static CallLuaScript Instance
    {
        get
        {
            // On first access this builds a host GameObject and adds the component. Because of
            // DontDestroyOnLoad, the same instance persists across scene loads.
            if (m_iInstance == null)
            {
                //auto mount 
                GameObject go = new GameObject("CallLuaScript");
                m_iInstance = go.AddComponent<CallLuaScript>();
                DontDestroyOnLoad(go);
            }

            return m_iInstance;
        }
    }

    void Start()
    {
        GameObject gameobject = GameObject.Find("Main");
        m_gameApp = gameobject.GetComponent<CGameApp>();
    }


    /// <summary>
    /// Shared completion handler for asynchronous asset loads. callbackObj[0] must be the Lua
    /// function, and any other type fails the cast and is logged. A non-null callbackObj[1] is
    /// passed as a second Lua argument. AssetBundle results are unwrapped to their mainAsset, so
    /// Lua receives the asset rather than the bundle.
    /// </summary>
    void OnArtCallbackLua(object resource, string path, params object[] callbackObj)
    {
        try
        {
            LuaInterface.LuaFunction func = (LuaInterface.LuaFunction)callbackObj[0];
            if (func != null)
            {
                if (callbackObj.Length > 1 && callbackObj[1] != null)
                {
                    if (resource is UnityEngine.AssetBundle)
                    {
                        func.Call(((UnityEngine.AssetBundle)resource).mainAsset, callbackObj[1]);
                    }
                    else
                    {
                        func.Call(resource, callbackObj[1]);
                    }
                }
                else
                {
                    if (resource is UnityEngine.AssetBundle)
                    {
                        func.Call(((UnityEngine.AssetBundle)resource).mainAsset);
                    }
                    else
                    {
                        func.Call(resource);
                    }
                }
            }
        }
        catch (System.Exception err)
        {
            // Load callbacks never rethrow, so a failing Lua handler only produces this log line.
            LogUtil.LogError("OnArtCallbackLua !!!  " + err);
        }
    }

    //---------------脚本调用-----------------------
    // 异步加载资源接口
    // func：回调函数
    public void GameObjectNeedCallback(string strArtFile, LuaInterface.LuaFunction funcLua)
    {
        // An empty path only logs the callback's name here; the load request is still forwarded
        // below.
        if (string.IsNullOrEmpty(strArtFile) == true)
        {
            Debug.LogError("GameObjectNeedCallback " + funcLua.name);
        }
		// Only the function is packed, so OnArtCallbackLua calls it with the loaded asset alone.
		ResourceManager.Instance.LoadPrefabAsset(strArtFile, OnArtCallbackLua, new object[] { funcLua });
    }

    // 异步加载资源接口
    // func：回调函数
    public void Texture2DNeedCallback(string strArtFile, LuaInterface.LuaFunction funcLua, string strPostName)
    {
		// The path is packed as the second element, so the Lua callback receives (texture, path)
		// and can tell which load has finished.
		ResourceManager.Instance.LoadTextureAsset(strArtFile, OnArtCallbackLua, new object[] { funcLua, strArtFile }, strPostName);

    }

    void RegButtonEvent(GameObject btn, int EventType, string CallBackFunction)
    {
        RegButtonEvent(btn, EventType, CallBackFunction, null);
    }

    void RegButtonEvent(GameObject btn, int EventType, string CallBackFunction, object data)
    {
        // The integer from Lua is cast straight to UIButtonEvent. Only Click and Press attach a
        // handler, while LongPress, Drag and any other value leave the button unchanged.
        UIButtonEvent ButtonEvent = (UIButtonEvent)EventType;

        switch (ButtonEvent)
        {
            case UIButtonEvent.Click:
                // The closure captures btn, the function name and data. The Lua function is looked
                // up by name on every click, so a redefined Lua function is picked up without
                // registering again.
                btn.transform.MouseClick(delegate(object s, UIEventArgs e){
                        OnClickButtion(btn, CallBackFunction, data);
                    });
                break;

            case UIButtonEvent.Press:
                // On press and release, Lua receives the UIButton and the pressed flag.
                btn.transform.MousePress(delegate(object s, MousePressArgs e)
                {
                    MousePressArgs args = e as MousePressArgs;
                    UIButton button = btn.GetComponent<UIButton>();
                    LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(CallBackFunction);
                    if (func != null)
                    {
                        func.Call(button, args.IsDwon);
                    }
                });
                break;


            case UIButtonEvent.LongPress:
				// 长按事件与单击事件冲突
                break;

            case UIButtonEvent.Drag:
                break;
        }
    }

    #region ScrollView Event Extent
    public void RegScrollViewDragStartEvent(UIScrollView scrollview, string callbackFunc)
    {
        // This assignment replaces any earlier drag-start handler on this scroll view rather than
        // adding to it.
        scrollview.onDragStarted = delegate()
        {
            LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(callbackFunc);
            if (func != null)
            {
                func.Call(scrollview.gameObject);
            }
        };
    }
    #endregion

    #region uitoggle event ext
    public void RegToggleEvent(UIToggle toggle, string CallBackFunction)
    {
        // EventDelegate.Add appends to the list, so registering the same toggle twice calls the
        // Lua function twice on each change.
        EventDelegate.Add(toggle.onChange, delegate()
        {
            LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(CallBackFunction);
            if (func != null)
            {
                func.Call(toggle.gameObject);
            }
        });
    }
    #endregion

    #region global uicamera ext
    /// <summary>
    /// UICamera.onClick is a single global slot. Registering here replaces whatever handler was set
    /// before, and the Unreg method clears it for every object.
    /// </summary>
    public void RegUICameraClickEvent(string callbackFunction)
    {
        UICamera.onClick = delegate(GameObject tmpGo)
        {
            LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(callbackFunction);
            func.Call(tmpGo);
        };
    }

    public void UnRegUICameraClickEvent()
    {
        UICamera.onClick = null;
    }

    /// <summary>
    /// Like the click slot, this handler is global and replaces any earlier drag-end handler.
    /// </summary>
    public void RegUICameraDragEndEvent(string callbackFunction)
    {
        UICamera.onDragEnd = delegate(GameObject tmpGo)
        {
            LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(callbackFunction);
            func.Call(tmpGo);
        };
    }

    public void UnRegUICameraDragEndEvent()
    {
        UICamera.onDragEnd = null;
    }

    /// <summary>
    /// This global drag-start slot is replaced by each registration and cleared by the matching
    /// Unreg method.
    /// </summary>
    public void RegUICameraDragStartEvent(string callbackFunction)
    {
        UICamera.onDragStart = delegate(GameObject tmpGo)
        {
            LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(callbackFunction);
            func.Call(tmpGo);
        };
    }

    public void UnRegUICameraDragStartEvent()
    {
        UICamera.onDragStart = null;
    }
    #endregion

    public void OnButtonClick(GameObject btn)
    {
    }

    /// <summary>
    /// When data is given, it is stored on the UIButton before the call, so the Lua side reads it
    /// from button.EventData. Null data leaves whatever EventData the button already had.
    /// </summary>
    public void OnClickButtion(GameObject btn, string CallBackFunction, object data = null)
    {
        UIButton button = btn.GetComponent<UIButton>();
        if (data != null)
        {
            button.EventData = data;
        }

        LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(CallBackFunction);
        if (func != null)
        {
            func.Call(button);
        }
    }


    void OnButtonPress(GameObject btn, bool isPressed)
    {
    }

    public void SetToggleEvent(GameObject btn)
    {
        // This assignment overwrites any onClick listener already on the object.
        UIEventListener.Get(btn).onClick = OnToggleClick;
    }

    void OnToggleClick(GameObject btn)
    {
        UIToggle toggle = btn.GetComponent<UIToggle>();
        // The Lua function name comes from the part of boundLuaName before the first dot. For
        // example, "Bag.item" resolves to "BagOnToggleClick".
        string[] strArry = toggle.boundLuaName.Split('.');
        if (strArry[0] == null)
            return;

        LuaInterface.LuaFunction func = m_gameApp.scriptLua.GetLuaFunction(strArry[0] + "OnToggleClick");
        if (func != null)
        {
            func.Call(toggle);
        }
    }

    //替换UI材质
    void replaceMaterial(Transform trans, Material replaceMat)
    {
        // Objects without a Renderer are left untouched.
        Renderer _ren = trans.GetComponent<Renderer>();
        if (_ren == null)
            return;

        List<Material> listMats = new List<Material>();
        // The renderer's material list is rebuilt from scratch. Null slots, and slots whose
        // material name equals replaceMat's name, are dropped rather than kept. For example, with
        // [A, null, replaceMat-named] only A yields a copy, and the result has length 1.
        for (int i = 0; i < _ren.sharedMaterials.Length; i++)
        {
            if (_ren.sharedMaterials[i] == null)
                continue;
            else if (_ren.sharedMaterials[i].name == replaceMat.name)
                continue;

            // Each kept slot gets its own copy of replaceMat that carries over the old main
            // texture, so the look of the texture survives while the shader and properties change.
            listMats.Add((Material)Instantiate(replaceMat));
            listMats[listMats.Count - 1].mainTexture = _ren.sharedMaterials[i].mainTexture;
        }
        _ren.sharedMaterials = listMats.ToArray();
    }

    public void ReplaceMaterial(Transform trans, string strMaterial)
    {
        try
        {
            // The material is loaded from a Resources folder under "Materials/". Any exception
            // during loading or replacement is logged and not rethrown.
            Material replaceMat = UnityEngine.Resources.Load<Material>("Materials/" + strMaterial);
            replaceMaterial(trans, replaceMat);
        }
        catch (System.Exception err)
        {
            LogUtil.LogError(" ReplaceMaterial error  " + err);
        }
    }

    public void ReplaceMaterialForChildren(Transform trans, string strMaterial)
    {
        try
        {
            Material replaceMat = UnityEngine.Resources.Load<Material>("Materials/" + strMaterial);
            // Only direct children are processed. The parent's own renderer and deeper descendants
            // keep their materials.
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform transChild = trans.GetChild(i);
                replaceMaterial(transChild, replaceMat);
            }
        }
        catch (System.Exception err)
        {
            LogUtil.LogError("ReplaceMaterialForChildren error  " + err);
        }
    }


    public BoxCollider CreateBoxCollider(GameObject go)
    {
        // A new collider is added on every call, even if the object already has one.
        return go.AddComponent<BoxCollider>();
    }

    public Renderer[] GetRenderers(GameObject go)
    {
        // The object's own renderers are preferred. Children are searched only when it has none,
        // and that search also includes the object itself.
        Renderer[] rends = go.GetComponents<Renderer>();
        if (rends.Length <= 0)
            rends = go.GetComponentsInChildren<Renderer>();

        return rends;
    }


    //调用屏幕后处理
    public GameObject CreateScreenPlan(string strName, string strShader, float fDist)
    {
        try
        {

            // The quad is built in world space from Camera.main's pose at the moment of creation.
            // It is not parented to the camera, so it stays in place if the camera moves.
            GameObject plan = new GameObject();
            plan.name = strName;
            MeshFilter meshFilter = plan.AddComponent<MeshFilter>();
            // meshFilter.mesh gives this object its own mesh instance to fill in below.
            Mesh mesh = meshFilter.mesh;

            MeshRenderer meshRenderer = plan.AddComponent<MeshRenderer>();

            meshRenderer.material.color = Color.white;
            meshRenderer.material.shader = Shader.Find(strShader);

            // The vertices are the four viewport corners at depth fDist: bottom-right, top-right,
            // top-left and bottom-left. They are assigned before the triangles because Unity
            // checks triangle indices against the current vertex count.
            mesh.vertices = new Vector3[4]{
                                 Camera.main.ViewportToWorldPoint(new Vector3(1f,0f,fDist)),
                                 Camera.main.ViewportToWorldPoint(new Vector3(1f,1f,fDist)),
                                 Camera.main.ViewportToWorldPoint(new Vector3(0f,1f,fDist)),
                                 Camera.main.ViewportToWorldPoint(new Vector3(0f,0f,fDist)),
                             };

            // Two triangles share vertex 0 and diagonal 0–2 to cover the whole quad.
            mesh.triangles = new int[6] { 0, 2, 1, 0, 3, 2 };

            // The UVs repeat each vertex's viewport coordinates, so the texture maps one-to-one
            // onto the screen area.
            mesh.uv = new Vector2[4]{
                                         new Vector2(1f,0f),
                                         new Vector2(1f,1f),
                                         new Vector2(0f,1f),
                                        new Vector2(0f,0f),
                                     };

            return plan;
        }
        catch
        {
            // On failure, the plane object created so far is not removed, and null is returned.
            LogUtil.LogError("CreateScreenPlan error  " + strName);
        }
        return null;
    }

    /// <summary>
    /// Gradually changes a value towards a desired goal over time.
    /// </summary>
    /// <param name="current">current值</param>
    /// <param name="target">目标值</param>
    /// <param name="currentVelocity">速度</param>
    public float SmoothDamp(float current, float target, float currentVelocity, float smoothTime)
    {
        return Mathf.SmoothDamp(current, target, ref currentVelocity, smoothTime);
    }
    // 球形平滑插值
    // t,0~1之间
    public Vector3 Slerp(Vector3 from, Vector3 to, float t)
    {
        return Vector3.Slerp(from, to, t);
    }

    // 返回动画是否正在播放
    public bool IsPlaying(Animation anim)
    {
        return anim.isPlaying;
    }

    // 判断是否为空
    public bool IsNull(System.Object obj)
    {
        // The parameter is typed System.Object, so == is a plain reference test. A destroyed Unity
        // object that is still referenced counts as not null here.
        if (obj == null)
        {
            return true;
        }
        return false;
    }

    // 线程等待
    public void ThreadWait(int nMillionseconds)
    {
        // This blocks whichever thread calls it. Called from Lua on the main thread, it stalls
        // every frame for that many milliseconds.
        Thread.Sleep(nMillionseconds);
    }

    // 射线投射
    public LuaRaycastHit GetRayCastHit(Vector3 ori, Vector3 tar, int nLayerId = -1)
    {
        // The ray runs from ori toward tar and is limited to their distance, so only hits between
        // the two points count.
        Vector3 direction = tar - ori;
        float distance = Vector3.Distance(tar, ori);

        RaycastHit hit;
        // -1 means all layers. On this path a LuaRaycastHit is returned whether or not the ray
        // hit, and null is only possible on the layered path.
        if (nLayerId == -1)
        {
            if (Physics.Raycast(ori, direction.normalized, out hit, distance))
            {
                Debug.DrawLine(ori, hit.point);
            }
            return new LuaRaycastHit(hit);
        }

        // The layer index becomes a single-bit mask. For example, layer 8 gives 256.
        int layerMask = 1 << nLayerId;
        if (Physics.Raycast(ori, direction.normalized, out hit, distance, layerMask))
        {
            return new LuaRaycastHit(hit);
        }
        return null;
    }

    /**
	 * 射线投射
	 * @param ori:射线起点
	 * @param tar:射线方向 一个向量
	 * @param fDistance:射线长度
	 * @param nLayerId: 与射线投射有交互的层，默认全部
	 * @return LuaRaycastHit结构体
	 * @version 1.0
	 */
    public LuaRaycastHit GetRayCastHit_dis(Vector3 ori, Vector3 tar, float fDistance, int nLayerId = -1)
    {
        // Only the direction from ori to tar is used; the ray length comes from fDistance.
        Vector3 direction = tar - ori;

        RaycastHit hit;
        if (nLayerId == -1)
        {
            if (Physics.Raycast(ori, direction.normalized, out hit, fDistance))
            {
                Debug.DrawLine(ori, hit.point);
            }
            return new LuaRaycastHit(hit);
        }

        int layerMask = 1 << nLayerId;
        if (Physics.Raycast(ori, direction.normalized, out hit, fDistance, layerMask))
        {
            return new LuaRaycastHit(hit);
        }
        return null;
    }

    public LuaRaycastHit GetRayCastHit_Down(Vector3 ori, float fDistance, int nLayerId = -1)
    {
        RaycastHit hit;
        if (nLayerId == -1)
        {

            // The ray is cast straight down along world -Y. Both branches return null when nothing
            // is within fDistance.
            if (Physics.Raycast(ori, -Vector3.up, out hit, fDistance))
            {
                return new LuaRaycastHit(hit);
            }

        }
        else
        {
            int layerMask = 1 << nLayerId;
            if (Physics.Raycast(ori, -Vector3.up, out hit, fDistance, layerMask))
            {
                return new LuaRaycastHit(hit);
            }
        }
        return null;
    }


    public LuaRaycastHit GetRayCastHitbyRay_dm(Ray _ray, string name)
    {
        RaycastHit hit;


        // An empty name casts with unlimited length against all layers. A named layer limits the
        // ray to 100 units and to that one layer.
        if (name == "")
        {
            if (Physics.Raycast(_ray, out hit))
            {
                Debug.DrawLine(_ray.origin, hit.point);
                return new LuaRaycastHit(hit);
            }
        }
        else
        {
            LayerMask mask = 1 << LayerMask.NameToLayer(name);

            if (Physics.Raycast(_ray, out hit, 100, mask.value))
            {
                return new LuaRaycastHit(hit);
            }
        }

        return null;
    }

    /// <summary>
    /// Casts the given ray with no length or layer limits and returns null on a miss.
    /// </summary>
    public LuaRaycastHit GetRayCastHitbyRay(Ray _ray)
    {
        RaycastHit hit;
        if (Physics.Raycast(_ray, out hit))
        {
            Debug.DrawLine(_ray.origin, hit.point);
            return new LuaRaycastHit(hit);
        }
        return null;
    }

    /**
	 * 被击中闪烁
	 * @param go: 当前受击物体
	 * @param takenTime: 受击动画渲染闪烁间隔时长
	 * @param nCount: 闪烁总次数
	 * @return NULL
	 * @version 1.0
	 */
    public void OnTakenDamage(GameObject go, float takenTime, int nCount = 1)
    {
        // The coroutine runs on this component, not on go, so the flashing keeps going while this
        // component stays active.
        StartCoroutine(TakenDamage(go, takenTime, nCount));
    }
    /// <summary>
    /// Each cycle hides the renderers for takenTime and then shows them for takenTime. For example,
    /// takenTime 0.1 with nCount 3 flashes for 0.6 s. When the flashing ends, go is deactivated.
    /// With nCount at 0 or below, it is deactivated at once.
    /// </summary>
    IEnumerator TakenDamage(GameObject go, float takenTime, int nCount)
    {
        Renderer render = go.GetComponent<Renderer>();
        if (render == null)
        {
            // The child renderers are collected once. The per-renderer null checks skip any that
            // are destroyed while the flashing is in progress.
            Renderer[] arrayRenders = go.GetComponentsInChildren<Renderer>();

            while (nCount > 0)
            {
                for (int i = arrayRenders.Length - 1; i >= 0; i--)
                {
                    Renderer rnd = arrayRenders[i];
                    if (rnd != null)
                    {
                        rnd.enabled = false;
                    }
                }

                yield return new WaitForSeconds(takenTime);

                for (int i = arrayRenders.Length - 1; i >= 0; i--)
                {
                    Renderer rnd = arrayRenders[i];
                    if (rnd != null)
                    {
                        rnd.enabled = true;
                    }
                }

                yield return new WaitForSeconds(takenTime);

                nCount--;
            }
        }
        else
        {
            while (nCount > 0)
            {
                if (render != null)
                {
                    render.enabled = false;
                }

                yield return new WaitForSeconds(takenTime);

                if (render != null)
                {
                    render.enabled = true;
                }

                yield return new WaitForSeconds(takenTime);

                nCount--;
            }
        }

        go.SetActive(false);
    }
    /**
	 * GetInputTouch 移动设备
	 * @param nIdx: 触摸索引
	 * @return int: 触摸阶段
	 * @version 1.0
	 */
    public int GetInputTouch(int nIdx)
    {
        // The TouchPhase is returned as its integer value. nIdx must be below Input.touchCount.
        return (int)Input.GetTouch(nIdx).phase;
    }

    /**
	 * SetColor 设置颜色
	 * @param std::String:R,G,B,A
	 * @return Color
	 * @version 1.0
	 */
    public Color SetColor(string strR, string strG, string strB, string strA)
    {
        // Parsing with the invariant culture makes "0.5" work on any device locale. Text that is
        // not a number throws FormatException. Components are used as given, and Color expects
        // 0–1, so "1","0.5","0","1" gives full red, half green, no blue, opaque.
        return new Color(float.Parse(strR, CultureInfo.InvariantCulture), float.Parse(strG, CultureInfo.InvariantCulture), float.Parse(strB, CultureInfo.InvariantCulture), float.Parse(strA, CultureInfo.InvariantCulture));
    }

    /**
	 * SetBoomExplosion 设置爆炸碰撞
	 * @param Vector3:explosionPos 爆炸位置
	 * @param float:explosionRadius 爆炸半径
	 * @param float:Force 爆炸力
	 * @param float:upwardsModifier 影响向上运动
	 * @return Collider[]  
	 * @version 1.0
	 */
    public Collider[] SetBoomExplosion(Vector3 explosionPos, float explosionRadius, float Force, float upwardsModifier)
    {
        // Every collider in the sphere is returned, including those without a Rigidbody, which
        // receive no force.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);

        for (int i = 0, j = colliders.Length; i < j; ++i)
        {
            if (colliders[i] != null && colliders[i].GetComponent<Rigidbody>() != null)
            {
                colliders[i].GetComponent<Rigidbody>().AddExplosionForce(Force, explosionPos, explosionRadius, upwardsModifier);
                // Gravity is switched on for every pushed body, so bodies that were held without
                // gravity fall after the blast.
                colliders[i].GetComponent<Rigidbody>().useGravity = true;
            }
        }

        return colliders;
    }

    /**
	 * GetMoudleSize 获取模型大小
	 * @param GameObject:go
	 * @return Vector3:GameObject 大小 
	 * @version 1.0
	 */
    public Vector3 GetMoudleSize(GameObject go)
    {
        if (go != null)
        {
            // Only a MeshRenderer on the object itself is checked. The size is that of its
            // world-space bounds, and -1000 on each axis is returned when there is none.
            MeshRenderer mesh = go.GetComponent<MeshRenderer>();
            if (mesh != null)
            {
                return mesh.bounds.size;
            }
        }

        return new Vector3(-1000, -1000, -1000);
    }

    // 创建GameObject
    public GameObject CreateGameObject(string componentName)
    {
        GameObject go = new GameObject();
        go.name = componentName;
        return go;
    }
    // 添加动画回调事件
    public void CreateAnimationEvent(AnimationClip clip)
    {
        // The event uses AnimationEvent's default time of zero and names a method to invoke by
        // name on the animated object's components.
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = "AnimationEventCallBack";
        clip.AddEvent(evt);
    }

    public void AnimationEventCallBack()
    {
        LuaInterface.LuaFunction funcTest = null;
        if (funcTest == null)
        {
            funcTest = m_gameApp.scriptLua.GetLuaFunction("BuildingLogic_PlayBuildingDeadAnimation");
        }
    }
    //因lua数组在c#中无法正确获取每个元素类型固增加该方法
    /// <summary>
    /// get the children of parents
    /// </summary>
    /// <param name="parent">父物体</param>
    /// <returns>子物体列表</returns>
    public List<GameObject> GetChildList(GameObject parent)
    {
        List<GameObject> childList = new List<GameObject>();
        // Returns direct children only, in sibling order. A parent without children yields an
        // empty list.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject t_child = parent.transform.GetChild(i).gameObject;
            if (t_child != null)
            {
                childList.Add(t_child);
            }
        }
        return childList;
    }




    /// <summary>
    /// 获取指定父物体下的子物体
    /// </summary>
    public GameObject GetChild(GameObject parent)
    {
        // Returns the first direct child, or null when the parent has none.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject t_child = parent.transform.GetChild(i).gameObject;
            if (t_child != null)
            {
                return t_child;
            }
        }
        return null;
    }

    //用于控制炮塔子弹抛物线飞行轨迹
    public bool SetEffectFlyParabola(GameObject go, Vector3 vecStart, Vector3 vecEnd, float speed, float elevation)
    {
        float dist = Vector3.Distance(vecStart, vecEnd);
        go.transform.LookAt(vecEnd);

        // For example, with start and end 10 apart, go 5 from the end and elevation 30, the pitch
        // is 0.5·30 = 15 degrees, and it falls to 0 as go arrives.
        float errand = Mathf.Min(1f, Vector3.Distance(go.transform.position, vecEnd) / dist) * elevation;
        go.transform.rotation *= Quaternion.Euler(-errand, 0, 0f);

        float remainDistance = Vector3.Distance(go.transform.position, vecEnd);

        // Within 0.2 units of the end, this reports arrival and does not move.
        if (remainDistance < 0.2f)
        {
            return true;
        }
        go.transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, remainDistance));
        return false;
    }

    bool isScreenPointInHot(Vector3 mousePos)
    {
        // The bounds are strict, so points exactly on the screen's left or bottom edge, or at
        // width or height, count as outside.
        if (mousePos.x < Screen.width && mousePos.x > 0 && mousePos.y < Screen.height && mousePos.y > 0)
            return true;

        return false;
    }



    public LayerMask getLayerMask(string maskName)
    {
        // Same single-bit mask as the raycasts, with the layer looked up by name.
        LayerMask mask = (1 << LayerMask.NameToLayer(maskName));
        return mask;
    }

    public Component SetComponent(GameObject go_building, string strComp)
    {
        if (go_building != null)
        {
            // Gets the component by its type name, or adds one when it is missing, so repeated
            // calls return the same component.
            Component comp = go_building.GetComponent(strComp);
            if (comp == null)
            {
                comp = go_building.AddComponent(strComp);
            }
            return comp;
        }
        return null;
    }
    public MainSceneCameraCtrl SetupMainSceneCameraFollow()
    {
        // The camera is found by the object name "Main Camera" rather than by tag, and null is
        // returned when no such object exists.
        GameObject go = GameObject.Find("Main Camera");
        if (go != null)
        {
			return go.UniqueAddComponent<MainSceneCameraCtrl>();
        }

        return null;
    }

    public CameraFollow SetCameraFollow()
    {
        // Get-or-add, so repeated calls reuse one CameraFollow on the camera object.
        GameObject go = GameObject.Find("Main Camera");
        if (go != null)
        {
            CameraFollow cc = go.GetComponent<CameraFollow>();
            if (cc == null)
            {
                cc = go.AddComponent<CameraFollow>();
            }
            return cc;
        }
        return null;
    }

    public CameraFollow GetCameraFollow()
    {
        return CameraFollow._instance;
    }

    //寻找随机导航网格上的一个点
    public Vector3 RandomPointOnNavMesh(Vector3 pos, float radius)
    {
        // SamplePosition returns the nearest navmesh point within radius, restricted by area mask
        // 1. The sentinel vector means nothing was found in range.
        NavMeshHit hit;
        if ( NavMesh.SamplePosition(pos, out hit, radius, 1) )
        {
            Vector3 pos_t = hit.position;
            return pos_t;
        }

        return new Vector3(-1000f, -1000f, -1000f);
    }

    public bool SetAutoRoutingDes(GameObject _object, Vector3 vec)
    {
        // false covers a missing agent, a disabled agent, and SetDestination refusing the target.
        bool bret = false;
        NavMeshAgent agent = _object.GetComponent<NavMeshAgent>();
        if (agent != null && agent.enabled)
        {
            bret = agent.SetDestination(vec);
        }

        return bret;
    }

    //判断点是否在扇形等区域内.
    public bool IsInMatrix(GameObject obj, float w, float h, Vector3 v3Pos)
    {
        Transform trans = obj.transform;
        Matrix4x4 toWorldMatrix = trans.localToWorldMatrix;
        Vector3 vec3 = trans.position;

        // Both vectors are multiplied as Vector4 with w = 0, so only rotation and scale apply.
        // Their difference is still the point's offset along the object's local axes.
        Matrix4x4 toLocalMatrix = Matrix4x4.Inverse(toWorldMatrix);

        Vector3 localPos = toLocalMatrix * v3Pos;
        Vector3 localCenter = toLocalMatrix * vec3;
        // Points behind the object along local z are rejected. The accepted area is a box 2·w wide
        // and h deep in front. For example, w 2 and h 5 accept local offset (1, 0, 3).
        if (localCenter.z > localPos.z)
            return false;
        var disX = Mathf.Abs(localPos.x - localCenter.x);
        var disZ = Mathf.Abs(localPos.z - localCenter.z);

        if (disX <= w && disZ <= h)
            return true;
        return false;
    }

    public bool IsInSector(GameObject obj, float fRadius, float fAngle, Vector3 other)
    {
        Quaternion quaternion = obj.transform.rotation;
        // The apex is placed fRadius ahead of the object, and the angle is measured between (apex
        // − other) and forward. The cone therefore opens backward toward the object: with fRadius
        // 5, the object's own position gives distance 5 and angle 0, which is inside.
        Vector3 objPos = obj.transform.position + quaternion * Vector3.forward * fRadius;

        Vector3 size = objPos - other;
        float dist = size.magnitude;
        double angle = Vector3.Angle(size, obj.transform.forward);

        // fAngle is the full opening in degrees, so each side allows half of it.
        if ((angle <= fAngle * 1f / 2f) && (dist <= fRadius))
            return true;
        return false;
    }

    public Vector3 GetEndPos()
    {
        return m_publicEndPos;
    }

    //替换着色器
    public void ReplaceShader(GameObject SpriteModule, string strShader)
    {
        // Only active SkinnedMeshRenderers are included. Setting .material gives each one its own
        // material copy, and only its first material has its shader changed.
        SkinnedMeshRenderer[] child_sms = SpriteModule.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < child_sms.Length; ++i)
        {
            child_sms[i].material.shader = Shader.Find(strShader);
        }
    }

    public Component GetComponentInChildren(GameObject parent, string typeName)
    {
        // Type.GetType with a short name only finds types in the calling assembly or the core
        // library. Other types need an assembly-qualified name.
        Type type = System.Type.GetType(typeName);
        return parent.GetComponentInChildren(type);
    }

	public void RegisterUIGridRePositionEvent(UIGrid grid, LuaInterface.LuaFunction func)
    {
		// This assignment replaces any earlier onReposition handler on the grid.
		grid.onReposition = delegate() {
			func.Call();
		};
    }
    //检测指定物体是否SkinnedMeshRenderer类型
    public bool IsSkinnedMeshRenderer(GameObject _gameobject){
		// Only the object itself is checked, not its children.
		SkinnedMeshRenderer smr = _gameobject.GetComponent<SkinnedMeshRenderer>();
		if(smr != null){
			return true;
		}
        return false;
    }
}
