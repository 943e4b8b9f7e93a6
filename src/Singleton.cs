using UnityEngine;

/// <summary>
/// One shared instance per type, made on first use. A component type gets a GameObject of its
/// own, and is made again if that object has been destroyed.
/// </summary>
public class Singleton<T> where T : class
{
    private static T mInstance = null;

    public static T getInstance()
    {
        // UnityEngine.Object's == also treats a destroyed component as null.
        if (mInstance == null || (mInstance is Object && (mInstance as Object) == null))
        {
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                GameObject go = new GameObject(typeof(T).Name);
                mInstance = go.AddComponent(typeof(T).FullName) as T;
            }
            else
            {
                mInstance = System.Activator.CreateInstance(typeof(T), true) as T;
            }
        }
        return mInstance;
    }
}
