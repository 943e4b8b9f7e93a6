// Stand-in for uLua's LuaScriptMgr stack API: the Get/Push/Check helpers the wraps call, converting Lua and C# values.
using System;
using System.Runtime.InteropServices;
using LuaInterface;
using UnityEngine;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;
using KRegistry = KeraLua.LuaRegistry;

public partial class LuaScriptMgr
{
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
        for (int i = 0; i < types.Length; i++)
        {
            if (!Matches(L, begin + i, types[i]))
            {
                return false;
            }
        }
        return true;
    }

    public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
    {
        for (int i = 0; i < count; i++)
        {
            if (!Matches(L, begin + i, t))
            {
                return false;
            }
        }
        return true;
    }

    // Whether the value at idx can be read as type t (overload choice).
    static bool Matches(IntPtr L, int idx, Type t)
    {
        if (t == typeof(object))
        {
            return true;
        }
        switch (LuaOf(L).Type(idx))
        {
            case KType.None:
            case KType.Nil:
                return !t.IsValueType;
            case KType.Number:
                return t.IsEnum || (t.IsPrimitive && t != typeof(bool));
            case KType.String:
                return t == typeof(string);
            case KType.Boolean:
                return t == typeof(bool);
            case KType.Function:
                return typeof(Delegate).IsAssignableFrom(t);
            case KType.Table:
                return t == typeof(LuaTable);
            case KType.UserData:
                return t.IsInstanceOfType(GetLuaObject(L, idx));
            default:
                return false;
        }
    }

    static Exception ArgError(KLua l, int idx, string expected)
    {
        return new LuaScriptException("bad argument #" + idx + " (" + expected + " expected, got " + l.TypeName(idx) + ")");
    }

    // ---- reading objects

    // The C# object behind a userdata; null for anything else (never raises).
    public static object GetLuaObject(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        object o;
        if (l.Type(stackPos) == KType.UserData && (long)l.RawLen(stackPos) == 4
            && MgrOf(L).objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(stackPos)), out o))
        {
            return o;
        }
        return null;
    }

    public static object GetNetObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetLuaObject(L, stackPos);
        if (o == null)
        {
            throw new LuaScriptException("object " + type + " expected as self (use ':' to call a method), got "
                + LuaOf(L).TypeName(stackPos));
        }
        return o;
    }

    // A destroyed Unity object is no self either, as UnityEngine.Object's == says.
    public static object GetUnityObjectSelf(IntPtr L, int stackPos, string type)
    {
        object o = GetNetObjectSelf(L, stackPos, type);
        if ((o as UnityEngine.Object) == null)
        {
            throw new LuaScriptException("object " + type + " expected as self, got a destroyed object");
        }
        return o;
    }

    public static UnityEngine.Object GetUnityObject(IntPtr L, int stackPos, Type type)
    {
        return (UnityEngine.Object)GetNetObject(L, stackPos, type);
    }

    public static Type GetTypeObject(IntPtr L, int stackPos)
    {
        return (Type)GetNetObject(L, stackPos, typeof(Type));
    }

    // Converts the value at stackPos to type: nil gives null, a number gives an enum, a function
    // gives a delegate from DelegateFactory, a userdata gives its object.
    public static object GetNetObject(IntPtr L, int stackPos, Type type)
    {
        KLua l = LuaOf(L);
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
                break;
            case KType.Function:
                Delegate d = typeof(Delegate).IsAssignableFrom(type) ? DelegateFactory.CreateDelegate(type, ToLuaFunction(L, stackPos)) : null;
                if (d != null)
                {
                    return d;
                }
                break;
            case KType.UserData:
                object o = GetLuaObject(L, stackPos);
                if (type.IsInstanceOfType(o))
                {
                    return o;
                }
                break;
        }
        throw ArgError(l, stackPos, type.FullName);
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

    // A string (or a number, which Lua converts).
    public static string GetString(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) != KType.String && l.Type(stackPos) != KType.Number)
        {
            throw ArgError(l, stackPos, "string");
        }
        return l.ToString(stackPos, false);
    }

    // As GetString, but nil gives null.
    public static string GetLuaString(IntPtr L, int stackPos)
    {
        return LuaOf(L).IsNoneOrNil(stackPos) ? null : GetString(L, stackPos);
    }

    public static LuaStringBuffer GetStringBuffer(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) != KType.String)
        {
            throw ArgError(l, stackPos, "string");
        }
        return new LuaStringBuffer(l.ToBuffer(stackPos, false));
    }

    // Any Lua value as a C# object: number -> double, table -> LuaTable (or a vector/colour for a
    // table of exactly those numeric fields), function -> LuaFunction, userdata -> its object.
    public static object GetVarObject(IntPtr L, int stackPos)
    {
        return ToVar(LuaOf(L), stackPos);
    }

    public static object[] GetParamsObject(IntPtr L, int stackPos, int count)
    {
        object[] values = new object[Math.Max(count, 0)];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = ToVar(LuaOf(L), stackPos + i);
        }
        return values;
    }

    // nil clears a callback (null); anything else but a function raises.
    public static LuaFunction GetLuaFunction(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.IsNoneOrNil(stackPos))
        {
            return null;
        }
        if (l.Type(stackPos) != KType.Function)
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
        l.PushCopy(stackPos);
        return new LuaFunction(MgrOf(L), l.Ref(KRegistry.Index));
    }

    public static LuaTable GetLuaTable(IntPtr L, int stackPos)
    {
        KLua l = LuaOf(L);
        if (l.IsNoneOrNil(stackPos))
        {
            return null;
        }
        if (l.Type(stackPos) != KType.Table)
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
        KLua l = TableArg(L, stackPos, "Vector3");
        return new Vector3(Field(l, stackPos, "x", 0), Field(l, stackPos, "y", 0), Field(l, stackPos, "z", 0));
    }

    public static Vector2 GetVector2(IntPtr L, int stackPos)
    {
        KLua l = TableArg(L, stackPos, "Vector2");
        return new Vector2(Field(l, stackPos, "x", 0), Field(l, stackPos, "y", 0));
    }

    public static Vector4 GetVector4(IntPtr L, int stackPos)
    {
        KLua l = TableArg(L, stackPos, "Vector4");
        return new Vector4(Field(l, stackPos, "x", 0), Field(l, stackPos, "y", 0), Field(l, stackPos, "z", 0),
            Field(l, stackPos, "w", 0));
    }

    public static Color GetColor(IntPtr L, int stackPos)
    {
        KLua l = TableArg(L, stackPos, "Color");
        return new Color(Field(l, stackPos, "r", 0), Field(l, stackPos, "g", 0), Field(l, stackPos, "b", 0),
            Field(l, stackPos, "a", 1));
    }

    // A ray is the table {origin = {x,y,z}, direction = {x,y,z}}.
    public static Ray GetRay(IntPtr L, int stackPos)
    {
        KLua l = TableArg(L, stackPos, "Ray");
        stackPos = l.AbsIndex(stackPos);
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

    static KLua TableArg(IntPtr L, int stackPos, string expected)
    {
        KLua l = LuaOf(L);
        if (l.Type(stackPos) != KType.Table)
        {
            throw ArgError(l, stackPos, expected);
        }
        return l;
    }

    public static string[] GetArrayString(IntPtr L, int stackPos)
    {
        return (string[])GetArray(L, stackPos, typeof(string));
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int stackPos)
    {
        return (T[])GetArray(L, stackPos, typeof(T));
    }

    public static T[] GetArrayObject<T>(IntPtr L, int stackPos)
    {
        return (T[])GetArray(L, stackPos, typeof(T));
    }

    // nil gives null; a Lua array gives its items as strings, numbers or (like GetVarObject) objects.
    static Array GetArray(IntPtr L, int stackPos, Type element)
    {
        KLua l = LuaOf(L);
        if (l.IsNoneOrNil(stackPos))
        {
            return null;
        }
        stackPos = l.AbsIndex(stackPos);
        Array items = Array.CreateInstance(element, TableArg(L, stackPos, element.Name + "[]").RawLen(stackPos));
        for (int i = 0; i < items.Length; i++)
        {
            l.RawGetInteger(stackPos, i + 1);
            items.SetValue(element == typeof(string) ? GetLuaString(L, -1)
                : element.IsPrimitive ? Convert.ChangeType(l.ToNumber(-1), element) : ToVar(l, -1), i);
            l.Pop(1);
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

    public static void Push(IntPtr L, string str)
    {
        LuaOf(L).PushString(str);
    }

    // Enums go to Lua as their number.
    public static void Push(IntPtr L, Enum e)
    {
        LuaOf(L).PushInteger(Convert.ToInt64(e));
    }

    // A destroyed Unity object is pushed as nil, like a null one.
    public static void Push(IntPtr L, UnityEngine.Object obj)
    {
        PushObject(L, obj == null ? null : obj);
    }

    // Any other object (a Type, a delegate, an enumerator) as a userdata.
    public static void Push(IntPtr L, object o)
    {
        PushObject(L, o);
    }

    public static void Push(IntPtr L, LuaFunction func)
    {
        PushVar(LuaOf(L), func);
    }

    public static void Push(IntPtr L, LuaStringBuffer lsb)
    {
        LuaOf(L).PushBuffer(lsb == null ? null : lsb.buffer);
    }

    /// <summary>
    /// Vectors and colours are pushed as plain tables with no metatable, so Lua-side vector methods
    /// and operators do not work on them here; uLua instead builds them through its Lua Vector3,
    /// Vector2, Vector4 and Color classes. The same applies to the Vector2, Vector4 and Color
    /// overloads that follow.
    /// </summary>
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
        l.CreateTable(0, 2);
        Push(L, hit.point);
        l.SetField(-2, "point");
        Push(L, hit.transform);
        l.SetField(-2, "transform");
    }

    // Any C# object as a userdata (by reference; the same object gives the same userdata).
    public static void PushObject(IntPtr L, object o)
    {
        if (o == null)
        {
            LuaOf(L).PushNil();
            return;
        }
        MgrOf(L).PushUserData(LuaOf(L), o);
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
        l.CreateTable(a.Length, 0);
        int i = 1;
        foreach (object item in a)
        {
            PushVar(l, item);
            l.RawSetInteger(-2, i++);
        }
    }

    // ---- shared conversion helpers

    static void PushVar(KLua l, object o)
    {
        IntPtr L = l.Handle;
        switch (o)
        {
            case null:
                l.PushNil();
                return;
            case string s:
                l.PushString(s);
                return;
            case bool b:
                l.PushBoolean(b);
                return;
            case Enum _:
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
            case LuaBase lb:
                l.RawGetInteger(KRegistry.Index, lb.reference);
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

    // A userdata holds the 4-byte handle of its object; the weak table finds it again by handle.
    void PushUserData(KLua l, object o)
    {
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
        Marshal.WriteInt32(l.NewUserData(4), h);
        int cls = ClassRef(o.GetType());
        l.RawGetInteger(KRegistry.Index, cls > 0 ? cls : genericRef);
        l.SetMetaTable(-2);
        l.RawGetInteger(KRegistry.Index, weakRef);
        l.PushCopy(-2);
        l.RawSetInteger(-2, h);
        l.Pop(1);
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
                return l.ToString(idx, false);
            case KType.Table:
                return ToVector(l, idx) ?? ToTable(l, idx);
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

    // A table whose keys are exactly numeric x,y[,z[,w]] or r,g,b[,a] reads as that struct
    // (HOTween's Prop values and T4M's Vector3 arrays come from Lua this way).
    static object ToVector(KLua l, int idx)
    {
        idx = l.AbsIndex(idx);
        int mask = 0;
        l.PushNil();
        while (l.Next(idx))
        {
            int bit = -1;
            if (l.Type(-2) == KType.String && l.Type(-1) == KType.Number)
            {
                string key = l.ToString(-2, false);
                bit = key.Length == 1 ? "xyzwrgba".IndexOf(key[0]) : -1;
            }
            l.Pop(1);
            if (bit < 0)
            {
                l.Pop(1);
                return null;
            }
            mask |= 1 << bit;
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

    // Raw reads: no metamethod may raise while C# frames are on the stack.
    static float Field(KLua l, int idx, string key, float missing)
    {
        idx = l.AbsIndex(idx);
        l.PushString(key);
        float v = l.RawGet(idx) == KType.Number ? (float)l.ToNumber(-1) : missing;
        l.Pop(1);
        return v;
    }

    static void PushFields(KLua l, string k1, float v1, string k2, float v2, string k3, float v3, string k4, float v4)
    {
        l.CreateTable(0, 4);
        l.PushNumber(v1);
        l.SetField(-2, k1);
        l.PushNumber(v2);
        l.SetField(-2, k2);
        if (k3 != null)
        {
            l.PushNumber(v3);
            l.SetField(-2, k3);
        }
        if (k4 != null)
        {
            l.PushNumber(v4);
            l.SetField(-2, k4);
        }
    }
}
