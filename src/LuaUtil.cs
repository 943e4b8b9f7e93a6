using UnityEngine;

/// <summary>
/// Transform helpers for Lua that take plain numbers, so scripts need not build Vector3 tables.
/// </summary>
public class LuaUtil
{
    public static void SetGameObjectPos(GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// A null parent moves the object to the scene root.
    /// </summary>
    public static void SetGameObjectParent(GameObject go, Transform parent)
    {
        go.transform.parent = parent;
    }
}
