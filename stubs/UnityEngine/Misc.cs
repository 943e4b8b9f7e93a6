// Stand-in for UnityEngine's small services (PlayerPrefs in a file, Random, the touch Input, Gyroscope) and its attributes and delegates.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Kept in PlayerPrefs.txt in the persistent folder, one "key<TAB>value" line each: written at each
    // change, read back at the first use after a start. PlayerLoop.Reset forgets what was read.
    public class PlayerPrefs
    {
        static Dictionary<string, int> ints;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, int> Ints
        {
            get
            {
                if (ints == null)
                {
                    ints = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.LastIndexOf('\t');
                            ints[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                        }
                    }
                }
                return ints;
            }
        }

        public static int GetInt(string key)
        {
            int v;
            return Ints.TryGetValue(key, out v) ? v : 0;
        }

        public static bool HasKey(string key)
        {
            return Ints.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in ints)
            {
                lines.Add(kv.Key + "\t" + kv.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Reset()
        {
            ints = null;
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

    // The device's one touch, which the host moves with PlayerLoop.StartTouch. The mouse pointer
    // follows it and stays where it was let go; the gyro feels no gravity.
    public class Input
    {
        internal static Vector3 s_MousePosition;
        internal static Touch s_Touch;
        internal static bool s_Touching;

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static int touchCount { get { return s_Touching ? 1 : 0; } }
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount)
            {
                throw new ArgumentOutOfRangeException("index", "Index out of bounds.");
            }
            return s_Touch;
        }

        internal static void Reset()
        {
            s_MousePosition = Vector3.zero;
            s_Touching = false;
        }
    }

    // Unity's numbers: Began 0, Moved 1, Stationary 2, Ended 3.
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
    }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
        // The move since the last frame, in pixels.
        public Vector2 deltaPosition { get; internal set; }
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
