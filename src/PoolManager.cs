using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named pools of copies of prefabs loaded from Resources (used as Singleton&lt;PoolManager&gt;).
/// </summary>
public class PoolManager
{
    private Dictionary<string, GameObjectPool> m_pools = new Dictionary<string, GameObjectPool>();

    /// <summary>
    /// Loads the prefab at resPath and keeps initCount inactive copies under parent (the scene
    /// root when parent is null). A pool of that name that already exists is kept as it is.
    /// </summary>
    public void CreatePoolInstance(string poolName, string resPath, GameObject parent, int initCount)
    {
        if (m_pools.ContainsKey(poolName))
        {
            return;
        }
        GameObject prefab = (GameObject)Resources.Load(resPath);
        m_pools.Add(poolName, new GameObjectPool(prefab, parent ? parent.transform : null, initCount));
    }

    /// <summary>
    /// Null when no pool of that name exists.
    /// </summary>
    public GameObjectPool GetGameObjectPool(string poolName)
    {
        GameObjectPool pool = null;
        m_pools.TryGetValue(poolName, out pool);
        return pool;
    }

    /// <summary>
    /// Destroys all copies the pool made and forgets the pool.
    /// </summary>
    public void DestroyGameObjectPool(string poolName)
    {
        GameObjectPool pool = null;
        if (m_pools.TryGetValue(poolName, out pool))
        {
            m_pools.Remove(poolName);
            pool.DestroyAll();
        }
    }
}
