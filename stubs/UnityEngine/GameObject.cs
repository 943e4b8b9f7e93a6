// Stand-in for UnityEngine's GameObject: components, activation, Find by name/path and SendMessage, done for real.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        DontRequireReceiver = 1,
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isTemplate;
        internal bool dontDestroyOnLoad;
        bool m_Active = true;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, true)
        {
        }

        // A template (a loaded prefab) is not in the scene: no messages, not found by Find.
        internal GameObject(string name, bool template, bool active)
        {
            this.name = name;
            isTemplate = template;
            m_Active = active;
            m_Transform = new Transform();
            m_Transform.go = this;
            components.Add(m_Transform);
            if (!template)
            {
                PlayerLoop.Register(this);
            }
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return m_Active; } }

        internal bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.parentRaw)
                {
                    if (!t.go.m_Active)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal bool live { get { return !isTemplate && !destroyed; } }

        public void SetActive(bool value)
        {
            if (m_Active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_Active = value;
            if (!live)
            {
                return;
            }
            bool now = activeInHierarchy;
            if (!was && now)
            {
                PlayerLoop.ActivateTree(this);
            }
            else if (was && !now)
            {
                PlayerLoop.DeactivateTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type t = PlayerLoop.FindComponentType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent: no component type named '" + className + "'");
                return null;
            }
            return AddComponent(t);
        }

        internal Component AddComponent(Type t)
        {
            if (destroyed)
            {
                throw new InvalidOperationException("AddComponent on a destroyed GameObject");
            }
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (rc.requiredComponent != null && GetComponent(rc.requiredComponent) == null)
                {
                    AddComponent(rc.requiredComponent);
                }
            }
            Component c = CreateComponent(t);
            if (c != null && live && activeInHierarchy)
            {
                PlayerLoop.AwakeComponent(c);
            }
            return c;
        }

        internal Component CreateComponent(Type t)
        {
            if (t == typeof(Transform))
            {
                return m_Transform;
            }
            if (t.IsAbstract || !typeof(Component).IsAssignableFrom(t))
            {
                Debug.LogError("Cannot add component of type " + t.FullName);
                return null;
            }
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(t, true);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            c.go = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (c.GetType().Name == type || c.GetType().FullName == type)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            List<Component> list = new List<Component>();
            Collect(this, false, c => c is T, list, true);
            return list.Count > 0 ? (T)(object)list[0] : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(this, false, c => type.IsInstanceOfType(c), list, true);
            return list.Count > 0 ? list[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(this, includeInactive, c => c is T, list, false);
            T[] result = new T[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = (T)(object)list[i];
            }
            return result;
        }

        // Depth-first, the object itself first; inactive objects (and their subtrees) skipped unless asked.
        static bool Collect(GameObject go, bool includeInactive, Predicate<Component> match, List<Component> list, bool firstOnly)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return false;
            }
            foreach (Component c in go.components)
            {
                if (match(c))
                {
                    list.Add(c);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in go.m_Transform.children)
            {
                if (Collect(child.go, includeInactive, match, list, firstOnly) && firstOnly)
                {
                    return true;
                }
            }
            return false;
        }

        // Only active scene objects; "A/B/C" matches a B child of an A with a C child, a leading "/" anchors A at the root.
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            bool anchored = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in PlayerLoop.SceneSnapshot())
            {
                if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.m_Transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parentRaw;
                    if (t == null || t.go.name != parts[i])
                    {
                        ok = false;
                        break;
                    }
                }
                if (ok && (!anchored || t.parentRaw == null))
                {
                    return go;
                }
            }
            return null;
        }

        // Calls the named method (0 or 1 parameter, any visibility) on every MonoBehaviour of an active object.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!destroyed && activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour mb && !c.destroyed)
                    {
                        PlayerLoop.InvokeMessage(mb, methodName, value);
                    }
                }
            }
        }
    }
}
