// Stand-in for UnityEngine's Android bridge: a Java class name "a.b.C" maps to the C# type a.b.C in a loaded assembly, called by reflection; off Android it fails.
using System;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Android Java bridge by reflection: a Java class name is looked up as a C# type
    /// in the loaded assemblies, its members are reached by name, and results asked for as
    /// AndroidJavaObject are wrapped again.
    /// </summary>
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        readonly Type type;
        readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                throw new Exception("AndroidJavaObject " + className + ": there is no Java VM off Android");
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? a.GetType(className);
            }
            if (type == null)
            {
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            }
            if (!(this is AndroidJavaClass))
            {
                instance = Activator.CreateInstance(type, Any | BindingFlags.Instance, null, Unwrap(args), null);
            }
        }

        AndroidJavaObject(object instance)
        {
            this.instance = instance;
            type = instance.GetType();
        }

        static object[] Unwrap(object[] args)
        {
            return Array.ConvertAll(args, a => a is AndroidJavaObject j ? j.instance : a);
        }

        object Invoke(string methodName, object[] args)
        {
            object[] a = Unwrap(args);
            foreach (MethodInfo m in type.GetMethods(Any | BindingFlags.Static | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name == methodName && ps.Length == a.Length &&
                    Array.TrueForAll(ps, p => a[p.Position] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a[p.Position])))
                {
                    return m.Invoke(m.IsStatic ? null : instance, BindingFlags.DoNotWrapExceptions, null, a, null);
                }
            }
            throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
        }

        object Read(string fieldName)
        {
            BindingFlags flags = Any | BindingFlags.Static | BindingFlags.Instance;
            FieldInfo f = type.GetField(fieldName, flags);
            if (f != null)
            {
                return f.GetValue(instance);
            }
            PropertyInfo p = type.GetProperty(fieldName, flags);
            if (p != null)
            {
                return p.GetValue(instance);
            }
            throw new Exception("java.lang.NoSuchFieldError: " + type.FullName + "." + fieldName);
        }

        static T Convert<T>(object value)
        {
            if (value != null && !(value is T) && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(value);
            }
            return (T)value;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args));
        }

        /// <summary>
        /// Also finds instance methods here, unlike Unity's CallStatic, which reaches only static
        /// ones.
        /// </summary>
        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args));
        }

        public T Get<T>(string fieldName)
        {
            return Convert<T>(Read(fieldName));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Convert<T>(Read(fieldName));
        }

        /// <summary>
        /// Does nothing here, unlike Unity, where Dispose releases the Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
