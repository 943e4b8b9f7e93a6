// Stand-in for UnityEngine's small services (PlayerPrefs, Random, Input, Gyroscope) and its attributes and delegates.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // In memory only; PlayerLoop.Reset clears it.
    public class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            lock (ints)
            {
                int v;
                return ints.TryGetValue(key, out v) ? v : 0;
            }
        }

        public static bool HasKey(string key)
        {
            lock (ints)
            {
                return ints.ContainsKey(key);
            }
        }

        public static void SetInt(string key, int value)
        {
            lock (ints)
            {
                ints[key] = value;
            }
        }

        internal static void Reset()
        {
            lock (ints)
            {
                ints.Clear();
            }
        }
    }

    // Seeded, so runs repeat; PlayerLoop.Reset reseeds.
    public class Random
    {
        static System.Random rng = new System.Random(1);

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3((float)(rng.NextDouble() * 2 - 1), (float)(rng.NextDouble() * 2 - 1), (float)(rng.NextDouble() * 2 - 1));
                    if (v.sqrMagnitude <= 1f)
                    {
                        return v;
                    }
                }
            }
        }

        internal static void Reset()
        {
            rng = new System.Random(1);
        }
    }

    // Read side only; the state is set through PlayerLoop.SetMousePosition/SetTouches/SetGyroGravity.
    public class Input
    {
        internal static Vector3 s_MousePosition;
        internal static TouchPhase[] s_Touches = new TouchPhase[0];
        internal static readonly Gyroscope s_Gyro = new Gyroscope();

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static Gyroscope gyro { get { return s_Gyro; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length)
            {
                throw new ArgumentOutOfRangeException("index", "Index out of bounds.");
            }
            return new Touch(s_Touches[index]);
        }

        internal static void Reset()
        {
            s_MousePosition = Vector3.zero;
            s_Touches = new TouchPhase[0];
            s_Gyro.enabled = false;
            s_Gyro.m_Gravity = Vector3.zero;
        }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        readonly TouchPhase m_Phase;

        internal Touch(TouchPhase phase)
        {
            m_Phase = phase;
        }

        public TouchPhase phase { get { return m_Phase; } }
    }

    public class Gyroscope
    {
        internal Vector3 m_Gravity;

        internal Gyroscope()
        {
        }

        public bool enabled { get; set; }
        public Vector3 gravity { get { return m_Gravity; } }
    }

    public enum KeyCode
    {
        None = 0,
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    // GameObject.AddComponent adds the required component first when it is missing.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
