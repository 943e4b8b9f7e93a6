// Stand-in for UnityEngine's Resources, TextAsset and AssetBundle: prefab text files become GameObject templates, empty files blank assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Resources
    {
        internal static string s_Root = Path.Combine("Assets", "Resources");

        static readonly string[] TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };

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

        // The file <root>/<path>.<any extension>: a prefab, a text file or missing art.
        static Object Load(string path, Type type)
        {
            string full = Path.Combine(s_Root, path);
            string dir = Path.GetDirectoryName(full);
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            string ext = Path.GetExtension(files[0]).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(files[0]);
            if (ext == ".prefab")
            {
                return PrefabText.Parse(File.ReadAllText(files[0]));
            }
            if (Array.IndexOf(TextExtensions, ext) >= 0)
            {
                return new TextAsset(File.ReadAllText(files[0])) { name = name };
            }
            return Blank(type ?? TypeForExtension(ext), name);
        }

        static Type TypeForExtension(string ext)
        {
            switch (ext)
            {
                case ".mat": return typeof(Material);
                case ".png":
                case ".jpg":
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
            if (type == typeof(GameObject))
            {
                return new GameObject(name, true, true);
            }
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    // Prefab text: one line per object, two spaces of indent per level, "name [inactive]: Type Type ...".
    static class PrefabText
    {
        internal static GameObject Parse(string text)
        {
            List<GameObject> stack = new List<GameObject>();
            foreach (string line in text.Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                string body = line.TrimStart(' ');
                int level = (line.Length - body.Length) / 2;
                int colon = body.LastIndexOf(':');
                string head = body.Substring(0, colon).Trim();
                bool active = !head.EndsWith("[inactive]");
                GameObject go = new GameObject(active ? head : head.Substring(0, head.Length - "[inactive]".Length).TrimEnd(), true, active);
                if (level > 0)
                {
                    go.transform.AttachTo(stack[level - 1].transform);
                }
                stack.RemoveRange(level, stack.Count - level);
                stack.Add(go);
                foreach (string typeName in body.Substring(colon + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    go.AddComponent(PlayerLoop.FindComponentType(typeName));
                }
            }
            return stack[0];
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    // Built from bytes holding prefab text (mainAsset = that template); empty bytes hold a blank texture.
    public class AssetBundle : Object
    {
        internal AssetBundle(byte[] bytes, string name)
        {
            this.name = name;
            string text = WWW.DecodeText(bytes);
            mainAsset = text.Trim().Length > 0 ? PrefabText.Parse(text) : new Texture2D(0, 0) { name = name };
        }

        public Object mainAsset { get; }

        public Object Load(string name, Type type)
        {
            return type.IsInstanceOfType(mainAsset) ? mainAsset : Resources.Blank(type, name);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                PlayerLoop.DestroyNow(mainAsset);
            }
            destroyed = true;
        }
    }
}
