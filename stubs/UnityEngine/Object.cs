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
        string m_Name = "";
        internal bool destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value ?? "";
        }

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

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            DestroyImmediate(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component c)
            {
                go = c.gameObject;
            }
            if (!IsNull(go))
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in PlayerLoop.SceneSnapshot())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T tg)
                {
                    return tg;
                }
                foreach (Component c in go.components)
                {
                    if (c is T t && !c.destroyed)
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject go)
            {
                return Cloner.CloneTree(go, null);
            }
            if (original is Component comp)
            {
                Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                Cloner.CloneTree(comp.gameObject, map);
                return (Object)map[comp];
            }
            Object copy = original.CloneAsset();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (!IsNull(t))
            {
                t.position = position;
                t.rotation = rotation;
            }
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        internal virtual void OnAssetDestroyed()
        {
        }

        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }
    }

    // Copies an object tree with its components, field by field (private fields too). As Unity does:
    // references to objects inside the tree are remapped to the copies; arrays and List<T> are copied
    // element by element; [Serializable] classes of the game (not of the .NET library) are copied deeply;
    // delegates, [NonSerialized] fields, other collections (dictionaries, sets...) and other class instances
    // keep what the new component's constructor gave them. Inside arrays/lists such instances are shared.
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        const int MaxDepth = 7;

        internal static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
        {
            if (map == null)
            {
                map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            }
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyObjects(original, null, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                CopyFields(p.Key, p.Value, map, 0);
            }
            if (root.activeInHierarchy)
            {
                PlayerLoop.ActivateTree(root);
            }
            return root;
        }

        static GameObject CopyObjects(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, false, src.activeSelf);
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            Transform st = src.transform, dt = dst.transform;
            if (parent != null)
            {
                dt.AttachTo(parent);
            }
            dt.SetLocal(st.localPosition, st.localRotation, st.localScale);
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component nc = dst.CreateComponent(c.GetType());
                if (nc == null)
                {
                    continue;
                }
                if (c is Behaviour b)
                {
                    ((Behaviour)nc).m_Enabled = b.m_Enabled;
                }
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in st.children.ToArray())
            {
                CopyObjects(child.gameObject, dt, map, pairs);
            }
            return dst;
        }

        static FieldInfo[] FieldsOf(Type t)
        {
            lock (fieldCache)
            {
                FieldInfo[] fields;
                if (fieldCache.TryGetValue(t, out fields))
                {
                    return fields;
                }
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object) && k != typeof(object); k = k.BaseType)
                {
                    foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        {
                            list.Add(f);
                        }
                    }
                }
                fields = list.ToArray();
                fieldCache[t] = fields;
                return fields;
            }
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                bool keep;
                object nv = CopyValue(f.GetValue(src), map, depth, out keep);
                if (!keep)
                {
                    f.SetValue(dst, nv);
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth, out bool keepConstructed)
        {
            keepConstructed = false;
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            object mapped;
            if (v is Object)
            {
                return map.TryGetValue(v, out mapped) ? mapped : v;
            }
            Type t = v.GetType();
            bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
            if (v is Array || list)
            {
                IList src = (IList)v;
                IList dst = v is Array ? Array.CreateInstance(t.GetElementType(), src.Count) : (IList)Activator.CreateInstance(t, src.Count);
                for (int i = 0; i < src.Count; i++)
                {
                    bool k;
                    object e = CopyValue(src[i], map, depth + 1, out k);
                    if (k)
                    {
                        e = src[i];
                    }
                    if (list)
                    {
                        dst.Add(e);
                    }
                    else
                    {
                        dst[i] = e;
                    }
                }
                return dst;
            }
            if (depth < MaxDepth && t.IsDefined(typeof(SerializableAttribute), false) && !(v is ICollection)
                && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System"))
            {
                if (map.TryGetValue(v, out mapped))
                {
                    return mapped;
                }
                object copy;
                try
                {
                    copy = Activator.CreateInstance(t, true);
                }
                catch (Exception)
                {
                    copy = RuntimeHelpers.GetUninitializedObject(t);
                }
                map[v] = copy;
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            keepConstructed = true;
            return null;
        }
    }
}
