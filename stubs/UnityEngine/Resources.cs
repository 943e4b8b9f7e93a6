// Stand-in for UnityEngine's Resources, TextAsset and AssetBundle: prefab text files become GameObject templates, other files blank assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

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

        // The file <root>/<path>.<any extension>: a prefab, a text file or missing art. A clip's file
        // may hold its length in seconds, a material's its shader's name and float properties.
        internal static Object Load(string path, Type type)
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
            Object asset = Blank(type ?? TypeForExtension(ext), name);
            string content = File.ReadAllText(files[0]).Trim();
            if (content.Length > 0)
            {
                if (asset is Material material)
                {
                    // The shader's name, then "name = value" lines of float properties.
                    string[] lines = content.Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    material.shader = Shader.Find(lines[0]);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        string[] pair = lines[i].Split('=');
                        material.SetFloat(pair[0].Trim(), float.Parse(pair[1], CultureInfo.InvariantCulture));
                    }
                }
                else if (asset is AnimationClip animationClip)
                {
                    animationClip.length = float.Parse(content, CultureInfo.InvariantCulture);
                }
                else if (asset is AudioClip audioClip)
                {
                    audioClip.length = float.Parse(content, CultureInfo.InvariantCulture);
                }
            }
            return asset;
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
    // A line one level under an object's, ".Type.member = value", sets a field or property of that
    // object's component, as the inspector would (see the README).
    static class PrefabText
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Parse(string text)
        {
            List<GameObject> stack = new List<GameObject>();
            List<KeyValuePair<GameObject, string>> settings = new List<KeyValuePair<GameObject, string>>();
            foreach (string line in text.Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                string body = line.TrimStart(' ');
                int level = (line.Length - body.Length) / 2;
                if (body.StartsWith("."))
                {
                    settings.Add(new KeyValuePair<GameObject, string>(stack[level - 1], body.Substring(1)));
                    continue;
                }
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
            // After the whole tree, so that a reference may name an object further down.
            foreach (KeyValuePair<GameObject, string> setting in settings)
            {
                Set(stack[0], setting.Key, setting.Value);
            }
            return stack[0];
        }

        // "Type.member = value" on the component of that type.
        static void Set(GameObject root, GameObject go, string setting)
        {
            int eq = setting.IndexOf('=');
            string target = setting.Substring(0, eq).Trim();
            string value = setting.Substring(eq + 1).Trim();
            int dot = target.LastIndexOf('.');
            string member = target.Substring(dot + 1);
            Component c = go.GetComponent(target.Substring(0, dot));
            for (Type k = c.GetType(); k != null; k = k.BaseType)
            {
                FieldInfo f = k.GetField(member, AnyInstance);
                if (f != null)
                {
                    f.SetValue(c, Value(value, f.FieldType, root));
                    return;
                }
                PropertyInfo p = k.GetProperty(member, AnyInstance);
                if (p != null)
                {
                    p.SetValue(c, Value(value, p.PropertyType, root));
                    return;
                }
            }
            throw new MissingMemberException(c.GetType().Name, member);
        }

        // A value read by the member's type: text, a number, a boolean or an enum member; numbers
        // separated by commas for a vector or colour; the path of an object of the same view for a
        // GameObject or component; for an NGUI EventDelegate (a class made from a MonoBehaviour and
        // a method name), that path, a space, then Type.Method; a Resources path for an asset;
        // items separated by commas for an array or a List<>.
        static object Value(string text, Type type, GameObject root)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (type.IsArray || isList)
            {
                Type item = isList ? type.GetGenericArguments()[0] : type.GetElementType();
                string[] parts = text.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
                IList items = type.IsArray ? Array.CreateInstance(item, parts.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < parts.Length; i++)
                {
                    if (type.IsArray)
                    {
                        items[i] = Value(parts[i], item, root);
                    }
                    else
                    {
                        items.Add(Value(parts[i], item, root));
                    }
                }
                return items;
            }
            if (type.IsValueType)
            {
                object[] numbers = Array.ConvertAll(text.Split(','), n => (object)float.Parse(n, CultureInfo.InvariantCulture));
                return type.GetConstructor(Array.ConvertAll(numbers, n => typeof(float))).Invoke(numbers);
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform found = text == root.name ? root.transform : root.transform.Find(text);
                return type == typeof(GameObject) ? found.gameObject : (object)found.go.components.Find(type.IsInstanceOfType);
            }
            ConstructorInfo call = type.GetConstructor(new[] { typeof(MonoBehaviour), typeof(string) });
            if (call != null)
            {
                int space = text.LastIndexOf(' ');
                int dot = text.LastIndexOf('.');
                GameObject target = (GameObject)Value(text.Substring(0, space), typeof(GameObject), root);
                return call.Invoke(new object[] { target.GetComponent(text.Substring(space + 1, dot - space - 1)), text.Substring(dot + 1) });
            }
            return Resources.Load(text, type);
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
