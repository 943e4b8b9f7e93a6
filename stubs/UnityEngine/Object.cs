// Stand-in for UnityEngine.Object: names, destroyed-equals-null, Destroy, Instantiate (deep copy with reference remapping).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum HideFlags
    {
        HideInInspector = 2,
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        public HideFlags hideFlags { get; set; }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn)
            {
                return xn && yn;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                PlayerLoop.ScheduleDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                PlayerLoop.DestroyNow(obj);
            }
        }

        /// <summary>
        /// The flag is ignored and any object is destroyed; Unity refuses to destroy an asset
        /// unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            DestroyImmediate(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // The root is marked even when a child or its component is passed, so the whole tree
            // survives a level load; Unity applies this only to root GameObjects.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in PlayerLoop.SceneSnapshot())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    T found = go.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static Object Instantiate(Object original)
        {
            // A null original throws NullReferenceException at CloneAsset below, where Unity
            // throws ArgumentException.
            if (original is GameObject go)
            {
                return Cloner.CloneTree(go);
            }
            // A component is copied alone by a shallow member-wise clone; Unity clones the
            // component's whole GameObject and returns the copy's matching component.
            Object copy = original.CloneAsset();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            // A copy that is not a GameObject gets no position or rotation here, whereas Unity
            // places the cloned component's GameObject.
            if (copy is GameObject go)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        internal virtual Object CloneAsset()
        {
            return (Object)MemberwiseClone();
        }
    }

    // Copies an object tree with its components, field by field (private fields too). As Unity does:
    // references to objects inside the tree are remapped to the copies; arrays and List<T> are copied
    // element by element; [Serializable] classes of the game (not of the .NET library) are copied deeply;
    // delegates, [NonSerialized] fields and other class instances keep what the new component's
    // constructor gave them. Inside arrays/lists such instances are shared.
    static class Cloner
    {
        static readonly object Keep = new object();

        internal static GameObject CloneTree(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyObjects(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
            {
                if (p.Key is Component && !(p.Key is Transform))
                {
                    CopyFields(p.Key, p.Value, map);
                }
            }
            PlayerLoop.ActivateTree(root);
            return root;
        }

        static GameObject CopyObjects(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, false, src.activeSelf);
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.AttachTo(parent);
            dst.transform.SetLocal(src.transform.localPosition, src.transform.localRotation, src.transform.localScale);
            foreach (Component c in src.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component nc = dst.CreateComponent(c.GetType());
                    if (c is Behaviour b)
                    {
                        ((Behaviour)nc).m_Enabled = b.m_Enabled;
                    }
                    map[c] = nc;
                }
            }
            foreach (Transform child in src.transform.children)
            {
                CopyObjects(child.gameObject, dst.transform, map);
            }
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type k = src.GetType(); k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(object); k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        object v = Copy(f.GetValue(src), map);
                        if (v != Keep)
                        {
                            f.SetValue(dst, v);
                        }
                    }
                }
            }
        }

        // The value for the copy, or Keep when the copy keeps what its constructor gave.
        static object Copy(object v, Dictionary<object, object> map)
        {
            object mapped;
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            if (map.TryGetValue(v, out mapped))
            {
                return mapped;
            }
            if (v is Object)
            {
                return v;
            }
            Type t = v.GetType();
            if (v is Array || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                IList src = (IList)v;
                IList dst = v is Array ? Array.CreateInstance(t.GetElementType(), src.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < src.Count; i++)
                {
                    object e = Copy(src[i], map);
                    e = e == Keep ? src[i] : e;
                    if (v is Array)
                    {
                        dst[i] = e;
                    }
                    else
                    {
                        dst.Add(e);
                    }
                }
                return dst;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = copy;
                CopyFields(v, copy, map);
                return copy;
            }
            return Keep;
        }
    }
}
