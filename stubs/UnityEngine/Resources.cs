// Stand-in for UnityEngine's Resources, TextAsset and AssetBundle: prefab text files become GameObject templates, empty files blank assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Resources
    {
        internal static string s_Root = Path.Combine("Assets", "Resources");

        static readonly string[] TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".lua", ".html", ".htm", ".yaml", ".fnt" };

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        // <root>/<path>.prefab first, then text files, then any other "<path>.*" file.
        static Object Load(string path, Type type)
        {
            string file = FindFile(path);
            if (file == null)
            {
                return null;
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            Object result;
            if (ext == ".prefab")
            {
                result = PrefabText.Parse(File.ReadAllText(file), name);
            }
            else if (Array.IndexOf(TextExtensions, ext) >= 0 && (type == null || type.IsAssignableFrom(typeof(TextAsset))))
            {
                result = new TextAsset(File.ReadAllBytes(file)) { name = name };
            }
            else
            {
                result = Blank(type ?? TypeForExtension(ext), name);
            }
            return type == null || type.IsInstanceOfType(result) ? result : null;
        }

        static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(s_Root))
            {
                return null;
            }
            string full = Path.Combine(s_Root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            string stem = Path.GetFileName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string prefab = Path.Combine(dir, stem + ".prefab");
            if (File.Exists(prefab))
            {
                return prefab;
            }
            foreach (string ext in TextExtensions)
            {
                if (File.Exists(Path.Combine(dir, stem + ext)))
                {
                    return Path.Combine(dir, stem + ext);
                }
            }
            string[] others = Directory.GetFiles(dir, stem + ".*");
            Array.Sort(others, StringComparer.Ordinal);
            foreach (string f in others)
            {
                if (Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                {
                    return f;
                }
            }
            return null;
        }

        static Type TypeForExtension(string ext)
        {
            switch (ext)
            {
                case ".mat": return typeof(Material);
                case ".png":
                case ".jpg":
                case ".jpeg":
                case ".tga":
                case ".psd": return typeof(Texture2D);
                case ".anim": return typeof(AnimationClip);
                case ".wav":
                case ".mp3":
                case ".ogg": return typeof(AudioClip);
                case ".shader": return typeof(Shader);
                default: return typeof(Object);
            }
        }

        // "Missing art": an empty object of the type that was asked for.
        internal static Object Blank(Type type, string name)
        {
            if (type == null || type == typeof(GameObject))
            {
                return new GameObject(name, true, true);
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    // Prefab text: one line per object, two spaces of indent per level, "name [inactive]: Type Type ...".
    static class PrefabText
    {
        internal static GameObject Parse(string text, string fallbackName)
        {
            GameObject root = null;
            List<GameObject> stack = new List<GameObject>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.TrimEnd();
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                int indent = 0;
                while (indent < line.Length && line[indent] == ' ')
                {
                    indent++;
                }
                int level = indent / 2;
                string body = line.Substring(indent);
                string head = body, types = "";
                int colon = body.LastIndexOf(':');
                if (colon >= 0)
                {
                    head = body.Substring(0, colon);
                    types = body.Substring(colon + 1);
                }
                bool active = true;
                head = head.Trim();
                if (head.EndsWith("[inactive]"))
                {
                    active = false;
                    head = head.Substring(0, head.Length - "[inactive]".Length).TrimEnd();
                }
                if (root != null && level == 0)
                {
                    Debug.LogWarning("Prefab '" + fallbackName + "': extra root line ignored: " + line);
                    continue;
                }
                GameObject go = new GameObject(head, true, active);
                if (root == null)
                {
                    root = go;
                    stack.Clear();
                    stack.Add(go);
                }
                else
                {
                    level = Math.Max(1, Math.Min(level, stack.Count));
                    go.transform.AttachTo(stack[level - 1].transform);
                    stack.RemoveRange(level, stack.Count - level);
                    stack.Add(go);
                }
                foreach (string typeName in types.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Type t = PlayerLoop.FindComponentType(typeName);
                    if (t == null)
                    {
                        Debug.LogWarning("Prefab '" + fallbackName + "': unknown component type " + typeName);
                    }
                    else if (t != typeof(Transform))
                    {
                        go.AddComponent(t);
                    }
                }
            }
            return root ?? new GameObject(fallbackName, true, true);
        }
    }

    public class TextAsset : Object
    {
        internal readonly byte[] bytes;

        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes ?? new byte[0];
        }

        public string text { get { return WWW.DecodeText(bytes); } }
    }

    // Built from bytes holding prefab text (mainAsset = that template); empty bytes hold a blank texture.
    public class AssetBundle : Object
    {
        Object m_Main;

        internal AssetBundle(byte[] bytes, string name)
        {
            this.name = name;
            string text = WWW.DecodeText(bytes);
            m_Main = text.Trim().Length > 0 ? (Object)PrefabText.Parse(text, name) : new Texture2D(0, 0) { name = name };
        }

        public Object mainAsset { get { return destroyed ? null : m_Main; } }

        public Object Load(string name, Type type)
        {
            if (destroyed)
            {
                return null;
            }
            if (!IsNull(m_Main) && type.IsInstanceOfType(m_Main))
            {
                return m_Main;
            }
            return Resources.Blank(type, name);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && !IsNull(m_Main))
            {
                PlayerLoop.DestroyNow(m_Main);
            }
            destroyed = true;
        }
    }
}
