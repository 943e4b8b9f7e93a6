using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;
using LuaInterface;

/// <summary>
/// GameObject, Transform, layer and tween helpers for Lua (ExtensionToolWrap) and C#.
/// </summary>
public static class ExtensionTool
{
    /// <summary>
    /// Writes obj as JSON to path; a relative path is taken under the persistent data folder.
    /// </summary>
    public static void WriteJson(object obj, string path)
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, path), JsonMapper.ToJson(ToJsonValue(obj)));
    }

    /// <summary>
    /// A Lua table becomes an array when its keys are 1..n, else an object of its keys and values;
    /// nested tables the same way. A whole Lua number is written without a fraction.
    /// </summary>
    static object ToJsonValue(object obj)
    {
        LuaTable table = obj as LuaTable;
        if (table == null)
        {
            return obj is double number && number == Math.Floor(number) ? (long)number : obj;
        }
        object[] values = new object[table.Values.Count];
        table.Values.CopyTo(values, 0);
        object[] items = new object[values.Length];
        Dictionary<string, object> fields = new Dictionary<string, object>();
        int i = 0;
        foreach (object key in table.Keys)
        {
            object value = ToJsonValue(values[i++]);
            fields[key.ToString()] = value;
            if (items != null && key is double index && index == Math.Floor(index) && index >= 1 && index <= items.Length)
            {
                items[(int)index - 1] = value;
            }
            else
            {
                items = null;
            }
        }
        return items != null && items.Length > 0 ? items : (object)fields;
    }

    /// <summary>
    /// Local position zero, no rotation, unit scale.
    /// </summary>
    public static void ResetTransform(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    public static void ResetTransform(this GameObject go)
    {
        ResetTransform(go.transform);
    }

    /// <summary>
    /// Moves go under parent, then resets its local transform there.
    /// </summary>
    public static void ResetTransform(this GameObject go, Transform parent)
    {
        go.transform.parent = parent;
        ResetTransform(go.transform);
    }

    /// <summary>
    /// Sets the tweener's easing method by its number (NGUI's UITweener.Method order).
    /// </summary>
    public static void SetTweenerMethod(UITweener tweener, int method)
    {
        tweener.method = (UITweener.Method)method;
    }

    public static Component AddComponent(GameObject go, Type type)
    {
        return go.AddComponent(type.FullName);
    }

    public static Component GetComponentInChildren(GameObject go, Type type)
    {
        return go.GetComponentInChildren(type);
    }

    /// <summary>
    /// Sets the layer of go and of everything under it, inactive children included.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = layer;
        }
    }

    public static void GameObject_SetActive(GameObject go, bool active)
    {
        go.SetActive(active);
    }

    /// <summary>
    /// Takes the layer out of what the camera renders.
    /// </summary>
    public static void SetCameraIngoreLayer(Camera camera, int layer)
    {
        camera.cullingMask &= ~(1 << layer);
    }

    /// <summary>
    /// The mask with a bit set for each layer number given.
    /// </summary>
    public static int GetLayerMask(int[] layers)
    {
        int mask = 0;
        foreach (int layer in layers)
        {
            mask |= 1 << layer;
        }
        return mask;
    }

    public static Transform FindGoChildTransform(GameObject go, string name)
    {
        return FindChildTransform(go.transform, name);
    }

    public static GameObject FindGoChild(GameObject go, string name)
    {
        Transform t = FindGoChildTransform(go, name);
        return t == null ? null : t.gameObject;
    }

    public static GameObject FindChildGo(Transform parent, string name)
    {
        Transform t = FindChildTransform(parent, name);
        return t == null ? null : t.gameObject;
    }

    /// <summary>
    /// The first descendant named name, at any depth (the parent itself is not matched);
    /// inactive ones are found too.
    /// </summary>
    public static Transform FindChildTransform(Transform parent, string name)
    {
        return FindChildTransform(parent, name, true);
    }

    /// <summary>
    /// As above; includeInactive false skips inactive descendants.
    /// </summary>
    public static Transform FindChildTransform(Transform parent, string name, bool includeInactive)
    {
        foreach (Transform t in parent.GetComponentsInChildren<Transform>(includeInactive))
        {
            if (t != parent && t.name == name)
            {
                return t;
            }
        }
        return null;
    }

    /// <summary>
    /// The object of the first active component of that type in the scene, or null.
    /// </summary>
    public static GameObject FindChildGoOfType(Type type)
    {
        Component c = (Component)typeof(UnityEngine.Object).GetMethod("FindObjectOfType", Type.EmptyTypes).MakeGenericMethod(type).Invoke(null, null);
        return c == null ? null : c.gameObject;
    }
}
