// Stand-in for UnityEngine's Android bridge: a Java class name "a.b.C" maps to the C# type a.b.C in a loaded assembly, called by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic;

        internal readonly Type type;
        internal object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = Resolve(className);
            if (!(this is AndroidJavaClass))
            {
                object[] a = Unwrap(args);
                instance = Activator.CreateInstance(type, Any | BindingFlags.Instance, null, a, null);
            }
        }

        AndroidJavaObject(object instance)
        {
            this.instance = instance;
            type = instance.GetType();
        }

        static Type Resolve(string className)
        {
            string name = (className ?? "").Replace('/', '.').Replace('$', '+');
            lock (types)
            {
                Type t;
                if (types.TryGetValue(name, out t))
                {
                    return t;
                }
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = a.GetType(name, false);
                    if (t != null)
                    {
                        types[name] = t;
                        return t;
                    }
                }
            }
            throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        static object[] Unwrap(object[] args)
        {
            if (args == null)
            {
                return new object[0];
            }
            object[] r = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                r[i] = args[i] is AndroidJavaObject j ? j.instance : args[i];
            }
            return r;
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length)
            {
                return false;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                Type p = ps[i].ParameterType;
                if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i]) && !(args[i] is IConvertible && p.IsPrimitive))
                {
                    return false;
                }
            }
            return true;
        }

        object Invoke(string methodName, object[] args, bool isStatic)
        {
            object[] a = Unwrap(args);
            BindingFlags flags = Any | (isStatic || instance == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.FlattenHierarchy;
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != methodName || !Fits(ps, a))
                {
                    continue;
                }
                for (int i = 0; i < ps.Length; i++)
                {
                    if (a[i] != null && !ps[i].ParameterType.IsInstanceOfType(a[i]))
                    {
                        a[i] = System.Convert.ChangeType(a[i], ps[i].ParameterType);
                    }
                }
                try
                {
                    return m.Invoke(m.IsStatic ? null : instance, a);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                }
            }
            throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
        }

        object Read(string fieldName, bool isStatic)
        {
            BindingFlags flags = Any | (isStatic || instance == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.FlattenHierarchy;
            FieldInfo f = type.GetField(fieldName, flags);
            if (f != null)
            {
                return f.GetValue(f.IsStatic ? null : instance);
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
            if (value == null)
            {
                return default(T);
            }
            if (value is T t)
            {
                return t;
            }
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
            {
                return (T)(object)new AndroidJavaObject(value);
            }
            return (T)System.Convert.ChangeType(value, typeof(T));
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args, false);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args, false));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args, true);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args, true));
        }

        public T Get<T>(string fieldName)
        {
            return Convert<T>(Read(fieldName, false));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Convert<T>(Read(fieldName, true));
        }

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
