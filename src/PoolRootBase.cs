using UnityEngine;

/// <summary>
/// Base of the component pools (BoomMarkPool, AutoDestroySoundPool, made through Singleton&lt;T&gt;).
/// On first use the subclass builds the template in CreateBaseObject, which may set m_initCount;
/// the template is kept inactive under the pool object and m_initCount copies are made. The pool
/// object survives level loads.
/// </summary>
public class PoolRootBase : MonoBehaviour
{
    protected int m_initCount = 0;

    private GameObjectPool m_pool = null;

    protected virtual GameObject CreateBaseObject()
    {
        return null;
    }

    private GameObjectPool GetPool()
    {
        if (m_pool == null)
        {
            DontDestroyOnLoad(gameObject);
            GameObject baseObject = CreateBaseObject();
            baseObject.SetActive(false);
            baseObject.transform.parent = transform;
            m_pool = new GameObjectPool(baseObject, transform, m_initCount);
        }
        return m_pool;
    }

    /// <summary>
    /// An active copy of the base object, still under the pool object.
    /// </summary>
    public GameObject GetGameObject()
    {
        return GetPool().GetGameObject();
    }

    /// <summary>
    /// Takes back a copy this pool handed out (made inactive, under the pool object again). False,
    /// and nothing done, for any other object or one already given back.
    /// </summary>
    public bool RemoveGameObject(GameObject obj)
    {
        return GetPool().RemoveGameObject(obj);
    }
}
