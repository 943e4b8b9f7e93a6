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
            GameObject obj = CreateCopy();
            if (obj == null)
            {
                break;
            }
            m_freeObjects.Add(obj);
        }
    }

    private GameObject CreateCopy()
    {
        if (!m_baseObject)
        {
            return null;
        }
        GameObject obj = UnityEngine.Object.Instantiate(m_baseObject) as GameObject;
        if (obj == null)
        {
            return null;
        }
        obj.SetActive(false);
        obj.transform.parent = m_parent;
        return obj;
    }

    /// <summary>
    /// Null only when there is no base object to copy.
    /// </summary>
    public GameObject GetGameObject()
    {
        GameObject obj = null;
        while (obj == null && m_freeObjects.Count > 0)
        {
            GameObject last = m_freeObjects[m_freeObjects.Count - 1];
            m_freeObjects.RemoveAt(m_freeObjects.Count - 1);
            // A copy destroyed while it was out (with its new parent) is dropped.
            if (last)
            {
                obj = last;
            }
        }
        if (obj == null)
        {
            obj = CreateCopy();
        }
        if (obj == null)
        {
            return null;
        }
        m_usedObjects.Add(obj);
        obj.SetActive(true);
        return obj;
    }

    public void RemoveGameObject(GameObject obj)
    {
        TakeBack(obj);
    }

    /// <summary>
    /// True when obj was handed out by this pool and is now back in it; anything else is left
    /// alone.
    /// </summary>
    internal bool TakeBack(GameObject obj)
    {
        if (object.ReferenceEquals(obj, null) || !m_usedObjects.Remove(obj))
        {
            return false;
        }
        if (obj)
        {
            obj.SetActive(false);
            obj.transform.parent = m_parent;
            m_freeObjects.Add(obj);
        }
        return true;
    }

    /// <summary>
    /// Destroys every copy this pool made, the idle ones and the ones handed out.
    /// </summary>
    internal void DestroyAll()
    {
        for (int i = 0; i < m_freeObjects.Count; i++)
        {
            if (m_freeObjects[i])
            {
                UnityEngine.Object.Destroy(m_freeObjects[i]);
            }
        }
        foreach (GameObject obj in m_usedObjects)
        {
            if (obj)
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
        m_freeObjects.Clear();
        m_usedObjects.Clear();
    }
}
