/*
 * Caches effect prefabs by name and merges concurrent requests for the same name into one
 * asynchronous load. GetEffectResource returns a cached prefab or registers the caller's callback
 * and starts a load through ResourceManager. OnLoadCallback stores the loaded prefab, runs every
 * waiting callback once and forgets them. Callers can withdraw their callback before loading
 * finishes.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

public class EffectResoucrceManager
{
    private static EffectResoucrceManager m_instance;

    private Dictionary<string, Object> m_dicResoucrce = new Dictionary<string, Object>();
    private Dictionary<string, ResourceLoadCallBack> m_dicLoadCallBack = new Dictionary<string, ResourceLoadCallBack>();

    private EffectResoucrceManager()
    {
    }

	public delegate void ResourceLoadCallBack(Object resource);

	// singleton
	public static EffectResoucrceManager GetInstance()
	{
		if (m_instance == null)
		{
			if(m_instance == null)
			{
				m_instance = new EffectResoucrceManager();
			}
		}
		return m_instance;
	}
    
	// obj  == resource , callbackObj == record
    private void OnLoadCallback(System.Object obj, string effectName, params System.Object[] callbackObj)
    {
        Object resource = obj as Object;
        if (resource == null)
        {
            Debug.LogError("EffectResoucrceManager resource == null" + effectName);
            // A failed load drops every waiting callback for the name, so none of them is ever
            // called.
            m_dicLoadCallBack.Remove(effectName);
            return;
        }

        // warning!!! only check prefab
        if (resource.GetType() != typeof(GameObject))
        {
            Debug.LogError("EffectResoucrceManager resource.GetType() Error Type:" + resource.GetType());
            m_dicLoadCallBack.Remove(effectName);
            return;
        }

        try
        {
            if (m_dicResoucrce.ContainsKey(effectName))
            {
                m_dicResoucrce[effectName] = resource;
            }
            else
            {
                m_dicResoucrce.Add(effectName, resource);
            }
            if (m_dicLoadCallBack.ContainsKey(effectName))
            {
                // Callbacks can all be removed through RemoveResourceLoadOverCallBack, leaving a
                // null delegate under a live key, hence this check.
                if (null != m_dicLoadCallBack[effectName])
                {
                    m_dicLoadCallBack[effectName](resource);
                }
                m_dicLoadCallBack.Remove(effectName);
            }
            else
            {
                // A load result with no pending entry is logged as a duplicate load; the prefab is
                // still cached.
                LogUtil.LogError("EffectResoucrceManager 重复加载！！！：" + effectName);
            }
        }
        catch (System.Exception e)
        {
            LogUtil.LogError("EffectManager OnLoadCallback !!!  " + e + " Effect:" + effectName);
        }
    }
	
	public Object GetEffectResource(string EffectName, ResourceLoadCallBack callBack)
	{
	    if (m_dicResoucrce.ContainsKey(EffectName))
	    {
	        if (null != m_dicResoucrce[EffectName])
	        {
	            return m_dicResoucrce[EffectName];
	        }
	        // A cached Unity object that has since been destroyed compares equal to null, so it is
	        // removed and loaded again.
	        m_dicResoucrce.Remove(EffectName);
	    }
	    if (!m_dicLoadCallBack.ContainsKey(EffectName))
	    {
            m_dicLoadCallBack.Add(EffectName, callBack);
	        ResourceManager.Instance.LoadPrefabAsset(EffectName, OnLoadCallback, null);
	    }
        else
        {
            // Further requests during a pending load are chained onto the same delegate, so one
            // load answers them all.
            m_dicLoadCallBack[EffectName] += callBack;
        }

	    // Null always means the result will come through the callback.
	    return null;
	}


    public void RemoveResourceLoadOverCallBack(string EffectName, ResourceLoadCallBack callBack)
    {
        if (m_dicLoadCallBack.ContainsKey(EffectName))
        {
            // Subtracting the last callback leaves null under the key rather than removing it.
            m_dicLoadCallBack[EffectName] -= callBack;
        }
    }
}
