using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of one base object under a parent and hands them out active. A copy
/// given back is made inactive and returned under the parent; when none is left a new copy is
/// made.
/// </summary>
public class GameObjectPool
{
    private GameObject m_baseObject = null;
    private Transform m_parent = null;
    private List<GameObject> m_freeObjects = new List<GameObject>();
    private HashSet<GameObject> m_usedObjects = new HashSet<GameObject>();

    public GameObjectPool(GameObject baseObject, Transform parent, int initCount)
    {
        m_baseObject = baseObject;
        m_parent = parent;
        for (int i = 0; i < initCount; i++)
        {
            m_freeObjects.Add(CreateCopy());
        }
    }

    private GameObject CreateCopy()
    {
        GameObject obj = (GameObject)UnityEngine.Object.Instantiate(m_baseObject);
        obj.SetActive(false);
        obj.transform.parent = m_parent;
        return obj;
    }

    public GameObject GetGameObject()
    {
        // A copy can be destroyed with the parent it was lent to, after it was given back from
        // its OnDestroy.
        m_freeObjects.RemoveAll(o => !o);
        GameObject obj;
        if (m_freeObjects.Count > 0)
        {
            obj = m_freeObjects[m_freeObjects.Count - 1];
            m_freeObjects.RemoveAt(m_freeObjects.Count - 1);
        }
        else
        {
            obj = CreateCopy();
        }
        m_usedObjects.Add(obj);
        obj.SetActive(true);
        return obj;
    }

    /// <summary>
    /// True when obj was handed out by this pool and is now back in it; anything else is left
    /// alone.
    /// </summary>
    public bool RemoveGameObject(GameObject obj)
    {
        if (!m_usedObjects.Remove(obj))
        {
            return false;
        }
        obj.SetActive(false);
        obj.transform.parent = m_parent;
        m_freeObjects.Add(obj);
        return true;
    }

    /// <summary>
    /// Destroys every copy this pool made, the idle ones and the ones handed out.
    /// </summary>
    internal void DestroyAll()
    {
        m_freeObjects.ForEach(UnityEngine.Object.Destroy);
        foreach (GameObject obj in m_usedObjects)
        {
            UnityEngine.Object.Destroy(obj);
        }
        m_freeObjects.Clear();
        m_usedObjects.Clear();
    }
}
