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
            int v;
            return ints.TryGetValue(key, out v) ? v : 0;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        internal static void Reset()
        {
            ints.Clear();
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

    // No input device here: the Player's --click goes through UICamera.Notify, so the pointer stays
    // at the origin, no finger touches the screen and the gyro feels no gravity.
    public class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException("index", "Index out of bounds.");
        }
    }

    public enum TouchPhase
    {
    }

    public struct Touch
    {
        public TouchPhase phase { get; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Vector3 gravity { get; }
    }

    public enum KeyCode
    {
    }

    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    // GameObject.AddComponent adds the required component first when it is missing.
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
