/*
 * Base class for logic behaviours. It caches transform and gameObject, offers the virtual hooks
 * GetDebugString and MyUpdate for subclasses, and has static helpers that destroy or disable every
 * component of a given type on an object; the one-argument overloads target LogicComponent and its
 * subclasses.
 */
using UnityEngine;
using System;

public class LogicComponent : MonoBehaviour
{
    private Transform mMyCachedTransform;
    private GameObject mMyCachedGameObject;

    /// <summary>
    /// Unity's overloaded == makes null == this true once the component is destroyed, so the getter
    /// returns null instead of throwing on transform.
    /// </summary>
    public Transform myCachedTransform
    {
        get
        {
            if (null == this)
                return null;

            // Fetched on first access; the Unity null check also fetches it again if the cached
            // reference was destroyed.
            if (null == mMyCachedTransform)
                mMyCachedTransform = transform;
            return mMyCachedTransform;
        }
    }

    public GameObject myCachedGameObject
    {
        get
        {
            if (null == this)
                return null;

            if (null == mMyCachedGameObject)
                mMyCachedGameObject = gameObject;
            return mMyCachedGameObject;
        }
    }

    //------------------------------------------------------------------------------------------
    public virtual string GetDebugString()
    {
        // The base class returns an empty string; subclasses override it to report their state.
        return string.Empty;
    }

    //------------------------------------------------------------------------------------------
    public virtual void MyUpdate()
    {

    }

    //------------------------------------------------------------------------------------------
    // 从指定的游戏对象上移除所有继承自LogicComponent的组件
    public static void RemoveLogicComponents(GameObject gobj)
    {
        // GetComponents with the base type also returns derived components, so every
        // LogicComponent subclass is matched.
        RemoveLogicComponents(gobj, typeof(LogicComponent));
    }

    //------------------------------------------------------------------------------------------
    // 从指定的游戏对象上移除组件
    public static void RemoveLogicComponents(GameObject gobj, Type type)
    {
        if (null == gobj)
            return;
        Component[] comps = gobj.GetComponents(type);
        // Object.Destroy is deferred to the end of the frame, so the components stay attached and
        // reachable until then.
        for (int i = comps.Length - 1; i >= 0; --i)
        {
            if (null != comps[i])
                UnityEngine.Object.Destroy(comps[i]);
        }
    }

    //------------------------------------------------------------------------------------------
    // 禁用指定的游戏对象上继承自LogicComponent的所有组件
    public static void DisableLogicComponents(GameObject gobj)
    {
        DisableLogicComponents(gobj, typeof(LogicComponent));
    }

    //------------------------------------------------------------------------------------------
    // 禁用指定游戏对象上的组件
    public static void DisableLogicComponents(GameObject gobj, Type type)
    {
        if (null == gobj)
            return;
        Component[] comps = gobj.GetComponents(type);
        for (int i = comps.Length - 1; i >= 0; --i)
        {
            if (null != comps[i])
                (comps[i] as MonoBehaviour).enabled = false;
        }
    }
}
