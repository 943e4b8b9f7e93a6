using System.Collections.Generic;
using UnityEngine;

namespace LitJson
{
    public class JsonExprotExtend
    {
        public static void RegisterExtendExporters()
        {
            List<string> props;
            // Each type gets a new list, so no registered list is shared.
            props = new List<string>(){"x","y","z"};
            JsonMapper.RegisterExtendExporters(typeof(Vector3),props);
            
            props = new List<string>(){"x","y"};
            JsonMapper.RegisterExtendExporters(typeof(Vector2),props);
            
            // eulerAngles is derived from x, y, z and w, so each rotation is written in both
            // forms.
            props = new List<string>(){"x","y","z","w","eulerAngles"};
            JsonMapper.RegisterExtendExporters(typeof(Quaternion),props);
        }
    }

}
