// Stand-in for uLua's LuaScriptMgr stack API: the Get/Push/Check helpers the wraps call, converting Lua and C# values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using LuaInterface;
using UnityEngine;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;
using KRegistry = KeraLua.LuaRegistry;

public partial class LuaScriptMgr
{
    static readonly Dictionary<string, Type> typeNames = new Dictionary<string, Type>();

    // ---- argument checks (they raise a Lua error through the dispatcher)

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaOf(L).GetTop();
        if (n != count)
        {
            throw new LuaScriptException("no overload takes " + n + " arguments (expected " + count + ")");
        }
    }

    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        KLua l = LuaOf(L);
        for (int i = 0; i < types.Length; i++)
        {
            if (!Matches(l, L, begin + i, types[i]))
            {
                return false;
            }
        }
        return true;
    }

    public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
    {
        KLua l = LuaOf(L);
        for (int i = 0; i < count; i++)
        {
            if (!Matches(l, L, begin + i, t))
            {
                return false;
            }
        }
        return true;
    }

    // Whether the value at idx can be read as type t (overload choice).
    static bool Matches(KLua l, IntPtr L, int idx, Type t)
    {
        if (t == typeof(object))
        {
            return true;
        }
        switch (l.Type(idx))
        {
            case KType.None:
            case KType.Nil:
                return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            case KType.Number:
                return IsNumeric(t) || t.IsEnum;
            case KType.String:
                return t == typeof(string);
            case KType.Boolean:
                return t == typeof(bool);
            case KType.Function:
                return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            case KType.Table:
                return t == typeof(LuaTable) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4)
                    || t == typeof(Color) || t.IsArray;
            case KType.UserData:
                object o = GetLuaObject(L, idx);
                return o != null && t.IsInstanceOfType(o);
            default:
                return false;
        }
    }

    static bool IsNumeric(Type t)
    {
        switch (Type.GetTypeCode(t))
        {
            case TypeCode.SByte:
            case TypeCode.Byte:
            case TypeCode.Int16:
            case TypeCode.UInt16:
            case TypeCode.Int32:
            case TypeCode.UInt32:
            case TypeCode.Int64:
            case TypeCode.UInt64:
            case TypeCode.Single:
            case TypeCode.Double:
            case TypeCode.Decimal:
                return !t.IsEnum;
            default:
                return false;
        }
    }

    static Exception ArgError(KLua l, int idx, string expected)
    {
        string got = l.Type(idx) == KType.UserData ? DescribeUserData(l, idx) : TypeName(l.Type(idx));
        return new LuaScriptException("bad argument #" + idx + " (" + expected + " expected, got " + got + ")");
    }

    static string DescribeUserData(KLua l, int idx)
    {
        int h;
        object o;
        LuaScriptMgr mgr = MgrOf(l.Handle);
        if (mgr != null && TryHandle(l, idx, out h) && mgr.objects.TryGetValue(h, out o) && o != null)
        {
            return o.GetType().FullName;
        }
        return "userdata";
    }

    static string TypeName(KType t)
    {
        return t == KType.None ? "no value" : t.ToString().ToLowerInvariant();
    }

    // ---- reading objects

    // The C# object behind a userdata; null for anything else (never raises).
    public static object GetLuaObject(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        int h;
        if (!TryHandle(l, stackPos, out h))
        {
            return null;
        }
        LuaScriptMgr mgr = MgrOf(L);
        object o;
        return mgr != null && mgr.objects.TryGetValue(h, out o) ? o : null;
    }

    public static object GetNetObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetLuaObject(L, stackPos);
        if (o == null)
        {
            throw new LuaScriptException("object " + type + " expected as self (use ':' to call a method), got "
                + TypeName(LuaOf(L).Type(stackPos)));
        }
        return o;
    }

    public static object GetUnityObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetNetObjectSelf(L, stackPos, type);
        UnityEngine.Object u = o as UnityEngine.Object;
        if (!ReferenceEquals(u, null) && u == null)
        {
            throw new LuaScriptException("attempt to use a destroyed " + type);
        }
        return o;
    }

    public static UnityEngine.Object GetUnityObject(IntPtr L, int stackPos, Type type)
    {
        KLua l = LuaOf(L);
        KType lt = l.Type(stackPos);
        if (lt == KType.Nil || lt == KType.None)
        {
            return null;
        }
        UnityEngine.Object o = GetLuaObject(L, stackPos) as UnityEngine.Object;
        if (ReferenceEquals(o, null) || !type.IsInstanceOfType(o))
        {
            throw ArgError(l, stackPos, type.FullName);
        }
        return o;
    }

    // Converts the value at stackPos to type: nil gives null, a number gives an enum, a table gives
    // a vector or an array, a function gives a LuaFunction or a delegate from DelegateFactory.
    public static object GetNetObject(IntPtr L, int stackPos, Type type)
    {
        KLua l = LuaOf(L);
        stackPos = l.AbsIndex(stackPos);
        switch (l.Type(stackPos))
        {
            case KType.None:
            case KType.Nil:
                return null;
            case KType.Number:
                if (type.IsEnum)
                {
                    return Enum.ToObject(type, (long)l.ToNumber(stackPos));
                }
                if (IsNumeric(type))
                {
                    return Convert.ChangeType(l.ToNumber(stackPos), type);
                }
                if (type == typeof(LayerMask))
                {
                    return (LayerMask)(int)l.ToNumber(stackPos);
                }
                if (type == typeof(object) || type == typeof(ValueType))
                {
                    return l.ToNumber(stackPos);
                }
                break;
            case KType.String:
                if (type.IsAssignableFrom(typeof(string)))
                {
                    return ToStr(l, stackPos);
                }
                if (type == typeof(LuaStringBuffer))
                {
                    return new LuaStringBuffer(l.ToBuffer(stackPos, false));
                }
                if (type == typeof(Type))
                {
                    return GetTypeObject(L, stackPos);
                }
                break;
            case KType.Boolean:
                if (type == typeof(bool) || type == typeof(object) || type == typeof(ValueType))
                {
                    return l.ToBoolean(stackPos);
                }
                break;
            case KType.Table:
                if (type == typeof(object))
                {
                    return ToVar(l, stackPos);
                }
                if (type.IsAssignableFrom(typeof(LuaTable)))
                {
                    return ToTable(l, stackPos);
                }
                if (type == typeof(Vector3))
                {
                    return GetVector3(L, stackPos);
                }
                if (type == typeof(Vector2))
                {
                    return GetVector2(L, stackPos);
                }
                if (type == typeof(Vector4))
                {
                    return GetVector4(L, stackPos);
                }
                if (type == typeof(Color))
                {
                    return GetColor(L, stackPos);
                }
                if (type == typeof(Ray))
                {
                    return GetRay(L, stackPos);
                }
                if (type.IsArray)
                {
                    return TableToArray(l, L, stackPos, type.GetElementType());
                }
                break;
            case KType.Function:
                if (type.IsAssignableFrom(typeof(LuaFunction)))
                {
                    return ToLuaFunction(L, stackPos);
                }
                if (typeof(Delegate).IsAssignableFrom(type))
                {
                    Delegate d = DelegateFactory.CreateDelegate(type, ToLuaFunction(L, stackPos));
                    if (d != null)
                    {
                        return d;
                    }
                }
                break;
            case KType.UserData:
                object o = GetLuaObject(L, stackPos);
                if (o != null && type.IsInstanceOfType(o))
                {
                    return o;
                }
                if (o != null && type.IsEnum && (o is Enum || IsNumeric(o.GetType())))
                {
                    return Enum.ToObject(type, Convert.ToInt64(o));
                }
                break;
        }
        throw ArgError(l, stackPos, type.FullName);
    }

    public static Type GetTypeObject(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType lt = l.Type(stackPos);
        if (lt == KType.Nil || lt == KType.None)
        {
            return null;
        }
        if (lt == KType.String)
        {
            Type t = FindType(ToStr(l, stackPos));
            if (t != null)
            {
                return t;
            }
        }
        Type type = GetLuaObject(L, stackPos) as Type;
        if (type == null)
        {
            throw ArgError(l, stackPos, "System.Type");
        }
        return type;
    }

    // A type by full or simple name in any loaded assembly.
    static Type FindType(string name)
    {
        Type t;
        if (typeNames.TryGetValue(name, out t))
        {
            return t;
        }
        foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            t = asm.GetType(name);
            if (t != null)
            {
                break;
            }
        }
        if (t == null)
        {
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try
                {
                    all = asm.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    all = e.Types;
                }
                foreach (Type c in all)
                {
                    if (c != null && c.Name == name)
                    {
                        t = c;
                        break;
                    }
                }
                if (t != null)
                {
                    break;
                }
            }
        }
        if (t != null)
        {
            typeNames[name] = t;
        }
        return t;
    }

    // ---- reading values

    public static double GetNumber(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (!l.IsNumber(stackPos))
        {
            throw ArgError(l, stackPos, "number");
        }
        return l.ToNumber(stackPos);
    }

    public static bool GetBoolean(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) != KType.Boolean)
        {
            throw ArgError(l, stackPos, "boolean");
        }
        return l.ToBoolean(stackPos);
    }

    // Strict: a string (or a number, which Lua converts).
    public static string GetString(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t != KType.String && t != KType.Number)
        {
            throw ArgError(l, stackPos, "string");
        }
        return ToStr(l, stackPos);
    }

    // Lenient: nil gives null; any other value is converted to text.
    public static string GetLuaString(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        switch (l.Type(stackPos))
        {
            case KType.None:
            case KType.Nil:
                return null;
            case KType.String:
            case KType.Number:
                return ToStr(l, stackPos);
            case KType.Boolean:
                return l.ToBoolean(stackPos) ? "true" : "false";
            case KType.UserData:
                object o = GetLuaObject(L, stackPos);
                return o != null ? o.ToString() : "userdata";
            default:
                return TypeName(l.Type(stackPos));
        }
    }

    public static LuaStringBuffer GetStringBuffer(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t == KType.String)
        {
            return new LuaStringBuffer(l.ToBuffer(stackPos, false));
        }
        LuaStringBuffer sb = GetLuaObject(L, stackPos) as LuaStringBuffer;
        if (sb == null && t != KType.Nil)
        {
            throw ArgError(l, stackPos, "string");
        }
        return sb;
    }

    // Any Lua value as a C# object: number -> double, table -> LuaTable (or a vector/colour for a
    // table of exactly those numeric fields), function -> LuaFunction, userdata -> its object.
    public static object GetVarObject(IntPtr L, int stackPos)
    {
        return ToVar(LuaOf(L), stackPos);
    }

    public static object[] GetParamsObject(IntPtr L, int stackPos, int count)
    {
        if (count <= 0)
        {
            return new object[0];
        }
        KLua l = LuaOf(L);
        object[] values = new object[count];
        for (int i = 0; i < count; i++)
        {
            values[i] = ToVar(l, stackPos + i);
        }
        return values;
    }

    // nil clears a callback (null); anything else but a function raises.
    public static LuaFunction GetLuaFunction(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t == KType.Nil || t == KType.None)
        {
            return null;
        }
        if (t != KType.Function)
        {
            throw ArgError(l, stackPos, "function");
        }
        return ToLuaFunction(L, stackPos);
    }

    public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) != KType.Function)
        {
            return null;
        }
        LuaScriptMgr mgr = MgrOf(L);
        l.PushCopy(stackPos);
        LuaFunction func = new LuaFunction(mgr, l.Ref(KRegistry.Index));
        if (L != mgr.mainL)
        {
            l.PushThread();
            func.threadRef = l.Ref(KRegistry.Index);
            func.thread = L;
        }
        return func;
    }

    public static LuaTable GetLuaTable(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t == KType.Nil || t == KType.None)
        {
            return null;
        }
        if (t != KType.Table)
        {
            throw ArgError(l, stackPos, "table");
        }
        return ToTable(l, stackPos);
    }

    public static LuaTable ToLuaTable(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        return l.Type(stackPos) == KType.Table ? ToTable(l, stackPos) : null;
    }

    public static Vector3 GetVector3(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) == KType.Table)
        {
            return new Vector3(Field(l, stackPos, "x", 0), Field(l, stackPos, "y", 0), Field(l, stackPos, "z", 0));
        }
        object o = GetLuaObject(L, stackPos);
        if (o is Vector3)
        {
            return (Vector3)o;
        }
        throw ArgError(l, stackPos, "Vector3");
    }

    public static Vector2 GetVector2(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) == KType.Table)
        {
            return new Vector2(Field(l, stackPos, "x", 0), Field(l, stackPos, "y", 0));
        }
        object o = GetLuaObject(L, stackPos);
        if (o is Vector2)
        {
            return (Vector2)o;
        }
        throw ArgError(l, stackPos, "Vector2");
    }

    public static Vector4 GetVector4(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) == KType.Table)
        {
            return new Vector4(Field(l, stackPos, "x", 0), Field(l, stackPos, "y", 0), Field(l, stackPos, "z", 0),
                Field(l, stackPos, "w", 0));
        }
        object o = GetLuaObject(L, stackPos);
        if (o is Vector4)
        {
            return (Vector4)o;
        }
        throw ArgError(l, stackPos, "Vector4");
    }

    public static Color GetColor(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) == KType.Table)
        {
            return new Color(Field(l, stackPos, "r", 0), Field(l, stackPos, "g", 0), Field(l, stackPos, "b", 0),
                Field(l, stackPos, "a", 1));
        }
        object o = GetLuaObject(L, stackPos);
        if (o is Color)
        {
            return (Color)o;
        }
        throw ArgError(l, stackPos, "Color");
    }

    // A ray is the table {origin = {x,y,z}, direction = {x,y,z}}.
    public static Ray GetRay(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        stackPos = l.AbsIndex(stackPos);
        if (l.Type(stackPos) == KType.Table)
        {
            Ray ray = new Ray();
            l.PushString("origin");
            l.RawGet(stackPos);
            ray.origin = GetVector3(L, -1);
            l.PushString("direction");
            l.RawGet(stackPos);
            ray.direction = GetVector3(L, -1);
            l.Pop(2);
            return ray;
        }
        object o = GetLuaObject(L, stackPos);
        if (o is Ray)
        {
            return (Ray)o;
        }
        throw ArgError(l, stackPos, "Ray");
    }

    public static string[] GetArrayString(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t == KType.Table)
        {
            stackPos = l.AbsIndex(stackPos);
            int n = (int)l.RawLen(stackPos);
            string[] items = new string[n];
            for (int i = 0; i < n; i++)
            {
                l.RawGetInteger(stackPos, i + 1);
                items[i] = GetLuaString(L, -1);
                l.Pop(1);
            }
            return items;
        }
        if (t == KType.Nil)
        {
            return null;
        }
        string[] array = GetLuaObject(L, stackPos) as string[];
        if (array == null)
        {
            throw ArgError(l, stackPos, "string[]");
        }
        return array;
    }

    // A table of numbers, an array userdata, or (for bytes) a Lua string.
    public static T[] GetArrayNumber<T>(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t == KType.Table)
        {
            stackPos = l.AbsIndex(stackPos);
            int n = (int)l.RawLen(stackPos);
            T[] items = new T[n];
            for (int i = 0; i < n; i++)
            {
                l.RawGetInteger(stackPos, i + 1);
                items[i] = (T)Convert.ChangeType(l.ToNumber(-1), typeof(T));
                l.Pop(1);
            }
            return items;
        }
        if (t == KType.Nil)
        {
            return null;
        }
        if (t == KType.String && typeof(T) == typeof(byte))
        {
            return (T[])(object)l.ToBuffer(stackPos, false);
        }
        T[] array = GetLuaObject(L, stackPos) as T[];
        if (array == null)
        {
            throw ArgError(l, stackPos, typeof(T).Name + "[]");
        }
        return array;
    }

    public static T[] GetArrayObject<T>(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        KType t = l.Type(stackPos);
        if (t == KType.Table)
        {
            return (T[])TableToArray(l, L, l.AbsIndex(stackPos), typeof(T));
        }
        if (t == KType.Nil)
        {
            return null;
        }
        T[] array = GetLuaObject(L, stackPos) as T[];
        if (array == null)
        {
            throw ArgError(l, stackPos, typeof(T).Name + "[]");
        }
        return array;
    }

    static Array TableToArray(KLua l, IntPtr L, int stackPos, Type element)
    {
        int n = (int)l.RawLen(stackPos);
        Array items = Array.CreateInstance(element, n);
        for (int i = 0; i < n; i++)
        {
            l.RawGetInteger(stackPos, i + 1);
            object v = element == typeof(object) ? ToVar(l, -1) : GetNetObject(L, -1, element);
            l.Pop(1);
            if (v != null)
            {
                items.SetValue(v, i);
            }
        }
        return items;
    }

    // ---- pushing values

    public static void Push(IntPtr L, bool b)
    {
        LuaOf(L).PushBoolean(b);
    }

    public static void Push(IntPtr L, int d)
    {
        LuaOf(L).PushInteger(d);
    }

    public static void Push(IntPtr L, float d)
    {
        LuaOf(L).PushNumber(d);
    }

    public static void Push(IntPtr L, char d)
    {
        LuaOf(L).PushInteger(d);
    }

    public static void Push(IntPtr L, string str)
    {
        PushStr(LuaOf(L), str);
    }

    // Enums go to Lua as their number.
    public static void Push(IntPtr L, Enum e)
    {
        KLua l = LuaOf(L);
        if (e == null)
        {
            l.PushNil();
        }
        else
        {
            l.PushInteger(Convert.ToInt64(e));
        }
    }

    // A destroyed Unity object is pushed as nil, like a null one.
    public static void Push(IntPtr L, UnityEngine.Object obj)
    {
        PushObject(L, obj == null ? null : obj);
    }

    public static void Push(IntPtr L, Type o)
    {
        PushObject(L, o);
    }

    public static void Push(IntPtr L, Delegate o)
    {
        PushObject(L, o);
    }

    public static void Push(IntPtr L, IEnumerator o)
    {
        PushObject(L, o);
    }

    public static void Push(IntPtr L, LuaFunction func)
    {
        PushVar(LuaOf(L), func);
    }

    public static void Push(IntPtr L, LuaStringBuffer lsb)
    {
        KLua l = LuaOf(L);
        if (lsb == null || lsb.buffer == null)
        {
            l.PushNil();
        }
        else
        {
            l.PushBuffer(lsb.buffer);
        }
    }

    public static void Push(IntPtr L, Vector3 v3)
    {
        PushFields(LuaOf(L), "x", v3.x, "y", v3.y, "z", v3.z, null, 0);
    }

    public static void Push(IntPtr L, Vector2 v2)
    {
        PushFields(LuaOf(L), "x", v2.x, "y", v2.y, null, 0, null, 0);
    }

    public static void Push(IntPtr L, Vector4 v4)
    {
        PushFields(LuaOf(L), "x", v4.x, "y", v4.y, "z", v4.z, "w", v4.w);
    }

    public static void Push(IntPtr L, Color clr)
    {
        PushFields(LuaOf(L), "r", clr.r, "g", clr.g, "b", clr.b, "a", clr.a);
    }

    // A hit is the table {point = {x,y,z}, transform = <Transform or nil>}.
    public static void Push(IntPtr L, RaycastHit hit)
    {
        KLua l = LuaOf(L);
        l.CheckStack(6);
        l.CreateTable(0, 2);
        l.PushString("point");
        Push(L, hit.point);
        l.RawSet(-3);
        l.PushString("transform");
        Push(L, hit.transform);
        l.RawSet(-3);
    }

    // Any C# object as a userdata (by reference; the same object gives the same userdata).
    public static void PushObject(IntPtr L, object o)
    {
        KLua l = LuaOf(L);
        if (o == null)
        {
            l.PushNil();
            return;
        }
        MgrOf(L).PushUserData(l, o);
    }

    // A boxed value type (e.g. LayerMask) as a userdata that GetNetObject gives back.
    public static void PushValue(IntPtr L, object obj)
    {
        PushObject(L, obj);
    }

    // By runtime type: numbers, strings, booleans, vectors and Lua values as Lua values, arrays as
    // Lua arrays, everything else as a userdata.
    public static void PushVarObject(IntPtr L, object o)
    {
        PushVar(LuaOf(L), o);
    }

    // Arrays go to Lua as a Lua array (1-based table) of their converted items.
    public static void PushArray(IntPtr L, Array a)
    {
        KLua l = LuaOf(L);
        if (a == null)
        {
            l.PushNil();
            return;
        }
        l.CheckStack(6);
        l.CreateTable(a.Length, 0);
        int i = 1;
        foreach (object item in a)
        {
            PushVar(l, item);
            l.RawSetInteger(-2, i++);
        }
    }

    // ---- shared conversion helpers

    internal static object IntegralNumber(double d)
    {
        if (d == Math.Floor(d) && Math.Abs(d) < 9007199254740992.0)
        {
            return (long)d;
        }
        return d;
    }

    static void PushVar(KLua l, object o)
    {
        l.CheckStack(6);
        if (o == null)
        {
            l.PushNil();
            return;
        }
        IntPtr L = l.Handle;
        switch (o)
        {
            case string s:
                PushStr(l, s);
                return;
            case bool b:
                l.PushBoolean(b);
                return;
            case Enum e:
                l.PushInteger(Convert.ToInt64(e));
                return;
            case int _:
            case long _:
            case short _:
            case sbyte _:
            case byte _:
            case ushort _:
            case uint _:
            case char _:
                l.PushInteger(Convert.ToInt64(o));
                return;
            case float _:
            case double _:
            case decimal _:
            case ulong _:
                l.PushNumber(Convert.ToDouble(o));
                return;
            case Vector3 v3:
                Push(L, v3);
                return;
            case Vector2 v2:
                Push(L, v2);
                return;
            case Vector4 v4:
                Push(L, v4);
                return;
            case Color c:
                Push(L, c);
                return;
            case RaycastHit hit:
                Push(L, hit);
                return;
            case LuaStringBuffer sb:
                Push(L, sb);
                return;
            case LuaBase lb:
                if (lb.reference > 0)
                {
                    l.RawGetInteger(KRegistry.Index, lb.reference);
                }
                else
                {
                    l.PushNil();
                }
                return;
            case UnityEngine.Object u:
                Push(L, u);
                return;
            case Array a:
                PushArray(L, a);
                return;
        }
        MgrOf(L).PushUserData(l, o);
    }

    void PushUserData(KLua l, object o)
    {
        l.CheckStack(6);
        bool cached = !o.GetType().IsValueType;
        int h;
        if (cached && handles.TryGetValue(o, out h))
        {
            l.RawGetInteger(KRegistry.Index, weakRef);
            if (l.RawGetInteger(-1, h) == KType.UserData)
            {
                l.Remove(-2);
                return;
            }
            // Collected but not yet finalized: give the object a fresh handle.
            l.Pop(2);
        }
        h = nextHandle++;
        objects[h] = o;
        if (cached)
        {
            handles[o] = h;
        }
        IntPtr p = l.NewUserData(UdSize);
        Marshal.WriteInt32(p, UdMagic);
        Marshal.WriteInt32(p, 4, h);
        l.RawGetInteger(KRegistry.Index, MetatableFor(l, o.GetType()));
        l.SetMetaTable(-2);
        l.RawGetInteger(KRegistry.Index, weakRef);
        l.PushCopy(-2);
        l.RawSetInteger(-2, h);
        l.Pop(1);
    }

    static bool TryHandle(KLua l, int idx, out int handle)
    {
        handle = 0;
        if (l.Type(idx) != KType.UserData || (long)l.RawLen(idx) != UdSize)
        {
            return false;
        }
        IntPtr p = l.ToUserData(idx);
        if (p == IntPtr.Zero || Marshal.ReadInt32(p) != UdMagic)
        {
            return false;
        }
        handle = Marshal.ReadInt32(p, 4);
        return true;
    }

    static object ToVar(KLua l, int idx)
    {
        switch (l.Type(idx))
        {
            case KType.Boolean:
                return l.ToBoolean(idx);
            case KType.Number:
                return l.ToNumber(idx);
            case KType.String:
                return ToStr(l, idx);
            case KType.Table:
                object v = ToVector(l, idx);
                return v ?? ToTable(l, idx);
            case KType.Function:
                return ToLuaFunction(l.Handle, idx);
            case KType.UserData:
                return GetLuaObject(l.Handle, idx);
            default:
                return null;
        }
    }

    static LuaTable ToTable(KLua l, int idx)
    {
        l.PushCopy(idx);
        return new LuaTable(MgrOf(l.Handle), l.Ref(KRegistry.Index));
    }

    // A table whose keys are exactly numeric x,y[,z[,w]] or r,g,b[,a] reads as that struct.
    static object ToVector(KLua l, int idx)
    {
        idx = l.AbsIndex(idx);
        int mask = 0;
        int count = 0;
        l.CheckStack(4);
        l.PushNil();
        while (l.Next(idx))
        {
            int bit = -1;
            if (l.Type(-2) == KType.String && l.Type(-1) == KType.Number && ++count <= 4)
            {
                string key = ToStr(l, -2);
                bit = key.Length == 1 ? "xyzwrgba".IndexOf(key[0]) : -1;
            }
            if (bit < 0)
            {
                l.Pop(2);
                return null;
            }
            mask |= 1 << bit;
            l.Pop(1);
        }
        switch (mask)
        {
            case 0x3:
                return new Vector2(Field(l, idx, "x", 0), Field(l, idx, "y", 0));
            case 0x7:
                return new Vector3(Field(l, idx, "x", 0), Field(l, idx, "y", 0), Field(l, idx, "z", 0));
            case 0xF:
                return new Vector4(Field(l, idx, "x", 0), Field(l, idx, "y", 0), Field(l, idx, "z", 0), Field(l, idx, "w", 0));
            case 0x70:
            case 0xF0:
                return new Color(Field(l, idx, "r", 0), Field(l, idx, "g", 0), Field(l, idx, "b", 0), Field(l, idx, "a", 1));
            default:
                return null;
        }
    }

    static float Field(KLua l, int idx, string key, float missing)
    {
        idx = l.AbsIndex(idx);
        l.PushString(key);
        l.RawGet(idx);
        float v = l.Type(-1) == KType.Number ? (float)l.ToNumber(-1) : missing;
        l.Pop(1);
        return v;
    }

    static void PushFields(KLua l, string k1, float v1, string k2, float v2, string k3, float v3, string k4, float v4)
    {
        l.CheckStack(4);
        l.CreateTable(0, 4);
        l.PushString(k1);
        l.PushNumber(v1);
        l.RawSet(-3);
        l.PushString(k2);
        l.PushNumber(v2);
        l.RawSet(-3);
        if (k3 != null)
        {
            l.PushString(k3);
            l.PushNumber(v3);
            l.RawSet(-3);
        }
        if (k4 != null)
        {
            l.PushString(k4);
            l.PushNumber(v4);
            l.RawSet(-3);
        }
    }

    static void PushStr(KLua l, string s)
    {
        if (s == null)
        {
            l.PushNil();
        }
        else
        {
            l.PushBuffer(Encoding.UTF8.GetBytes(s));
        }
    }

    // Text of a string or number (numbers in Lua's own format) without changing the stack slot.
    static string ToStr(KLua l, int idx)
    {
        KType t = l.Type(idx);
        if (t == KType.String)
        {
            return Encoding.UTF8.GetString(l.ToBuffer(idx, false));
        }
        if (t == KType.Number)
        {
            l.PushCopy(idx);
            string s = Encoding.UTF8.GetString(l.ToBuffer(-1, false));
            l.Pop(1);
            return s;
        }
        return null;
    }
}
