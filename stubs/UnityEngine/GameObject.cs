// Stand-in for UnityEngine's GameObject: components, activation, Find by name/path and SendMessage, done for real.
using System;
using System.Collections.Generic;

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
        bool m_Active;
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

        /// <summary>
        /// Public in Unity, where game code can read it; internal here, so only the stub's own
        /// classes can.
        /// </summary>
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
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(rc.requiredComponent.IsInstanceOfType))
                {
                    AddComponent(rc.requiredComponent);
                }
            }
            Component c = CreateComponent(t);
            if (live && activeInHierarchy)
            {
                PlayerLoop.AwakeComponent(c);
            }
            return c;
        }

        internal Component CreateComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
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

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type || c.GetType().FullName == type);
        }

        public T[] GetComponents<T>()
        {
            return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(this, false, type, list);
            return list.Count > 0 ? list[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(this, includeInactive, typeof(T), list);
            return list.ConvertAll(c => (T)(object)c).ToArray();
        }

        // Depth-first, the object itself first; inactive objects (and their subtrees) skipped unless asked.
        static void Collect(GameObject go, bool includeInactive, Type type, List<Component> list)
        {
            if (includeInactive || go.activeInHierarchy)
            {
                list.AddRange(go.components.FindAll(type.IsInstanceOfType));
                foreach (Transform child in go.m_Transform.children)
                {
                    Collect(child.go, includeInactive, type, list);
                }
            }
        }

        // Only active scene objects; "A/B/C" matches a B child of an A with a C child, a leading "/" anchors A at the root.
        public static GameObject Find(string name)
        {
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
            // The options argument is ignored, so this stub never reports a method that no
            // component has, while Unity logs an error for that under
            // SendMessageOptions.RequireReceiver.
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
