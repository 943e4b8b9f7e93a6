/*
 * Registers LitJson exporters that write Unity Vector3, Vector2 and Quaternion values as JSON
 * objects holding only the listed members. RegisterExtendExporters() must be called before
 * JsonMapper.ToJson for this format to apply.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LitJson
{
    public class JsonExprotExtend
    {
        public static void RegisterExtendExporters()
        {
            List<string> props;
            props = new List<string>(){"x","y","z"};
            RegisterExtendExporters<Vector3>(props);
            
            props = new List<string>(){"x","y"};
            RegisterExtendExporters<Vector2>(props);
            
            // eulerAngles is a computed property, so a Quaternion's output carries both its raw
            // components and its angles.
            props = new List<string>(){"x","y","z","w","eulerAngles"};
            RegisterExtendExporters<Quaternion>(props);
        }

        // Writes each listed field or property of T as a JSON object member.
        static void RegisterExtendExporters<T>(List<string> props)
        {
            JsonMapper.RegisterExporter<T>((obj, writer) =>
            {
                writer.WriteObjectStart();
                foreach (string prop in props)
                {
                    writer.WritePropertyName(prop);
                    // A property with the name is tried first, and the name is looked up as a
                    // public field only when no such property exists.
                    System.Reflection.PropertyInfo info = typeof(T).GetProperty(prop);
                    // Each value goes back through JsonMapper.ToJson, so eulerAngles, a Vector3,
                    // is written by the Vector3 exporter registered earlier.
                    JsonMapper.ToJson(info != null ? info.GetValue(obj, null) : typeof(T).GetField(prop).GetValue(obj), writer);
                }
                writer.WriteObjectEnd();
            });
        }
    }

}
