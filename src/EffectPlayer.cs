/*
 * Loads an effect prefab by name, instantiates it as a child, and plays or stops it according to
 * IsPlay. Loading goes through EffectResoucrceManager, which either returns a cached prefab at
 * once or calls InstanceEffectObj later. InstanceEffectObj adds ParticlesCtrl and EffectController
 * to the copy, scales it to the UI root, and fires a Lua callback. Update keeps the particle
 * render queue matched to a UI widget's draw call. For a non-looping effect another Lua callback
 * can be fired once its duration has passed.
 */
using System.Collections;
using LuaInterface;
using UnityEngine;

public class EffectPlayer : MonoBehaviour
{
    #region Member
    public bool IsPlay = true;
    public string EffectName = string.Empty;

    private ParticlesCtrl m_particlesCtrl = null;
    private EffectController m_effectCtrl = null;
    private LuaFunction m_playEffectEndCallBack;
    private LuaFunction m_instanceEffectEndCallBack;

    private GameObject m_EffectObject;

    public UIWidget BaseWidget;
    public int BaseWidgetRenderQueueOffset;

    public int RenderQueue;
    /// <summary>
    /// Last queue applied through the private SetRenderQueue(int); it starts at 1, so Update skips
    /// syncing whenever the public RenderQueue is above 1 until a widget queue is applied.
    /// </summary>
    private int m_RenderQueue = 1;

    #endregion

    public void SetBaseGameObject(GameObject baseObj)
    {
        BaseWidget = baseObj.GetComponent<UIWidget>();
    }

    [ContextMenu("RunRenderQueue")]
    public void RunRenderQueue()
    {
        SetRenderQueue();
    }
    public void SetRenderQueue()
    {
        if (m_particlesCtrl == null)
            return;
        // Applies the public RenderQueue but does not record it in m_RenderQueue, unlike the
        // private overload.
        m_particlesCtrl.SetRenderQueue(RenderQueue);
    }

    public void PlayWithEffectEndCallBackFunction(LuaFunction func)
    {
        m_playEffectEndCallBack = func;
        PlayEffect();
    }

    public void RegisterInstanceEffectEndCallBack(LuaFunction func)
    {
        m_instanceEffectEndCallBack = func;
    }

    public void UnRegisterEffectEndCallBack()
    {
        m_playEffectEndCallBack = null;
    }

    public void PlayEffect()
    {
        IsPlay = true;
        Play();
    }

    public void StopEffect()
    {
        IsPlay = false;
        Stop();
    }

    public void RestartEffect()
    {
        IsPlay = true;
        Restart();
    }

    public void CreateEffect()
    {
        if (string.IsNullOrEmpty(EffectName))
        {
            return;
        }

        // Returns the prefab when cached; otherwise returns null and InstanceEffectObj is called
        // once loading finishes.
        Object resource = EffectResoucrceManager.GetInstance()
            .GetEffectResource(EffectName, InstanceEffectObj);
        if (null != resource)
        {
            InstanceEffectObj(resource);
        }
    }

    public void CreateEffectWithName(string effectName)
    {
        EffectName = effectName;
        CreateEffect();
    }

    #region Unity Callback
    [ContextMenu("PlayEffectTest")]
    void PlayEffectTest()
    {
        Play();
    }

    void Awake()
    {
        CreateEffect();
    }

    void Update()
    {
        if (m_particlesCtrl == null)
            return;
        // A public RenderQueue above the last applied queue takes priority, and the widget is not
        // followed.
        if (RenderQueue > m_RenderQueue)
            return;
        if (m_EffectObject != null && !m_EffectObject.activeSelf)
            return;
        if (BaseWidget != null && BaseWidget.drawCall != null &&
            BaseWidget.gameObject.activeSelf)
        {
            int queue = BaseWidget.drawCall.renderQueue + BaseWidgetRenderQueueOffset;
            // SetRenderQueue(int) records the queue, so it is set again only when the widget's
            // queue changes.
            if (m_RenderQueue != queue)
                SetRenderQueue(queue);
        }
            
    }

    void OnDestroy()
    {
        EffectResoucrceManager.GetInstance()
            .RemoveResourceLoadOverCallBack(EffectName, InstanceEffectObj);

        // Shares the disable cleanup so pending end coroutines and the play callback are dropped.
        OnDisable();
    }

    void OnEnable()
    {
        CanEffectPlay();
    }

    void OnDisable()
    {
        this.StopAllCoroutines();

        UnRegisterEffectEndCallBack();
    }
    #endregion

    void SetRenderQueue(int renderQueue)
    {
        m_RenderQueue = renderQueue;
        m_particlesCtrl.SetRenderQueue(renderQueue);
    }


    IEnumerator WaitUntilEffectEnd(float durationTime)
    {
        yield return new WaitForSeconds(durationTime);
        if (null != m_playEffectEndCallBack)
        {
            m_playEffectEndCallBack.Call();
        }
    }

    void UnloopEffectProcess()
    {

        // A one-shot effect sets IsPlay to false, so a later OnEnable calls Stop and hides it
        // instead of replaying it.
        if (!m_effectCtrl.IsLoop())
        {
            IsPlay = false;
            // turn off after effect play end
            if (null != m_playEffectEndCallBack)
            {
                // The wait uses scaled time and the controller's computed duration.
                StartCoroutine(WaitUntilEffectEnd(m_effectCtrl.duration));
            }
        }
    }

    void Play()
    {
        if (null == m_EffectObject)
        {
            return;
        }

        if (null == m_effectCtrl)
        {
            return;
        }

        m_EffectObject.SetActive(true);
        m_effectCtrl.Play();

        UnloopEffectProcess();

    }

    void Stop()
    {
        if (null == m_EffectObject)
        {
            return;
        }

        if (null == m_effectCtrl)
        {
            return;
        }

        m_effectCtrl.Stop();

        m_EffectObject.SetActive(false);
    }

    void Restart()
    {
        if (null == m_effectCtrl)
        {
            return;
        }

        m_EffectObject.SetActive(true);
        m_effectCtrl.Restart();

        UnloopEffectProcess();
    }

    void CanEffectPlay()
    {
        if (IsPlay)
        {
            Play();
        }
        else
        {
            Stop();
        }
    }

    private void InstanceEffectObj(Object resource)
    {
        try
        {
            if (resource == null)
            {
                return;
            }

            // A new resource replaces the previous copy, so only one effect object lives under
            // this player.
            if (null != m_EffectObject)
            {
                Destroy(m_EffectObject);
            }

            m_EffectObject = Instantiate(resource) as GameObject;

            if (m_EffectObject == null)
            {
                return;
            }

            // AddComponent runs the new component's Awake right away on an active object, so both
            // controllers collect the particles instantiated just above.
            m_particlesCtrl = m_EffectObject.AddComponent<ParticlesCtrl>();

            m_effectCtrl = m_EffectObject.AddComponent<EffectController>();

            GameObject uiRootGo = GameObject.Find("UIRoot");
            if (null != uiRootGo)
            {
                UIRoot uiRoot = uiRootGo.GetComponent<UIRoot>();
                // SetParticleSystemScale multiplies speed, size and gravity by this factor once,
                // at creation.
                float scaleFactor = uiRoot.GetScaleReferToBase();
                m_effectCtrl.SetParticleSystemScale(scaleFactor);
            }

            m_EffectObject.transform.parent = this.gameObject.transform;
            m_EffectObject.transform.localPosition = Vector3.zero;
            // Reset after reparenting so the effect sits exactly on the player.
            m_EffectObject.transform.localScale = Vector3.one;
            m_EffectObject.transform.localRotation = Quaternion.identity;

            // Plays or hides the effect to match IsPlay before the instance callback sees it.
            CanEffectPlay();

            if (null != m_instanceEffectEndCallBack)
            {
                m_instanceEffectEndCallBack.Call(m_EffectObject);
            }

            SetRenderQueue();

            this.gameObject.Layer(LayerMask.NameToLayer("UI"));
        }
        catch (System.Exception e)
        {
            LogUtil.LogError("InstanceEffectObj  " + e + " Effect:" + resource.name);
        }
    }
}
