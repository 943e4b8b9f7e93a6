using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using LitJson;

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
        if (string.IsNullOrEmpty(path))
        {
            LogUtil.LogError("WriteJson: empty path");
            return;
        }
        if (!Path.IsPathRooted(path))
        {
            path = Path.Combine(Application.persistentDataPath, path);
        }
        try
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(path, JsonMapper.ToJson(obj));
        }
        catch (Exception e)
        {
            LogUtil.LogException(e);
        }
    }

    /// <summary>
    /// Local position zero, no rotation, unit scale.
    /// </summary>
    public static void ResetTransform(this Transform t)
    {
        if (t == null)
        {
            return;
        }
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    public static void ResetTransform(this GameObject go)
    {
        if (go == null)
        {
            return;
        }
        ResetTransform(go.transform);
    }

    /// <summary>
    /// Moves go under parent, then resets its local transform there.
    /// </summary>
    public static void ResetTransform(this GameObject go, Transform parent)
    {
        if (go == null)
        {
            return;
        }
        go.transform.parent = parent;
        ResetTransform(go.transform);
    }

    /// <summary>
    /// Sets the tweener's easing method by its number (NGUI's UITweener.Method order).
    /// </summary>
    public static void SetTweenerMethod(UITweener tweener, int method)
    {
        if (tweener == null)
        {
            return;
        }
        tweener.method = (UITweener.Method)method;
    }

    public static Component AddComponent(GameObject go, Type type)
    {
        if (go == null || type == null)
        {
            return null;
        }
        return go.AddComponent(type.FullName);
    }

    public static Component GetComponentInChildren(GameObject go, Type type)
    {
        if (go == null || type == null)
        {
            return null;
        }
        return go.GetComponentInChildren(type);
    }

    /// <summary>
    /// Sets the layer of go and of everything under it, inactive children included.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null)
        {
            return;
        }
        Transform[] all = go.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < all.Length; i++)
        {
            all[i].gameObject.layer = layer;
        }
    }

    public static void GameObject_SetActive(GameObject go, bool active)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(active);
    }

    /// <summary>
    /// Takes the layer out of what the camera renders.
    /// </summary>
    public static void SetCameraIngoreLayer(Camera camera, int layer)
    {
        if (camera == null || layer < 0 || layer > 31)
        {
            return;
        }
        camera.cullingMask &= ~(1 << layer);
    }

    /// <summary>
    /// The mask with a bit set for each layer number given.
    /// </summary>
    public static int GetLayerMask(int[] layers)
    {
        int mask = 0;
        if (layers == null)
        {
            return mask;
        }
        for (int i = 0; i < layers.Length; i++)
        {
            if (layers[i] >= 0 && layers[i] <= 31)
            {
                mask |= 1 << layers[i];
            }
        }
        return mask;
    }

    public static Transform FindGoChildTransform(GameObject go, string name)
    {
        if (go == null)
        {
            return null;
        }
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
        if (parent == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        Transform[] all = parent.GetComponentsInChildren<Transform>(includeInactive);
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i] != parent && all[i].name == name)
            {
                return all[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The object of the first active component of that type in the scene, or null.
    /// </summary>
    public static GameObject FindChildGoOfType(Type type)
    {
        if (type == null || !typeof(Component).IsAssignableFrom(type))
        {
            return null;
        }
        MethodInfo find = null;
        foreach (MethodInfo m in typeof(UnityEngine.Object).GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            if (m.Name == "FindObjectOfType" && m.IsGenericMethodDefinition && m.GetParameters().Length == 0)
            {
                find = m;
                break;
            }
        }
        Component c = find == null ? null : find.MakeGenericMethod(type).Invoke(null, null) as Component;
        return c == null ? null : c.gameObject;
    }
}
