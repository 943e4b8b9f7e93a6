// Stand-in for uLua's LuaScriptMgr: a real Lua 5.4 state (KeraLua) with uLua's class registration and object translator.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using LuaInterface;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;
using KStatus = KeraLua.LuaStatus;
using KRegistry = KeraLua.LuaRegistry;

public partial class LuaScriptMgr
{
    // Lua side of the runtime. C# functions return (SENTINEL, message) instead of raising, and the
    // Lua wrapper made by wrapall raises the error: no Lua error ever unwinds through C# frames.
    // A class's metatable (cls) resolves methods, then field getters, then its base class.
    const string BootChunk = @"
local SENT, gcf = ...
local rawequal, rawget, rawset, error, select, type, tostring, tonumber, pairs, setmetatable, traceback =
      rawequal, rawget, rawset, error, select, type, tostring, tonumber, pairs, setmetatable, debug.traceback
local M = {}

local function check(...)
    if rawequal((...), SENT) then error(select(2, ...), 2) end
    return ...
end
local function wrapall(t)
    for k, f in pairs(t) do t[k] = function(...) return check(f(...)) end end
    return t
end

function M.handler(msg)
    if type(msg) ~= 'string' then msg = tostring(msg) end
    return traceback(msg, 2)
end

local function lookup(cls, key)
    repeat
        local v = cls.methods[key]
        if v ~= nil then return v, false end
        v = cls.getters[key]
        if v ~= nil then return v, true end
        cls = cls.base
    until cls == nil
end

local function assign(cls, obj, key, value)
    repeat
        local s = cls.setters[key]
        if s ~= nil then s(obj, key, value) return true end
        cls = cls.base
    until cls == nil
    return false
end

local function setpath(name, value)
    local t = _G
    local prefix, last = name:match('^(.-)%.?([^%.]+)$')
    for part in prefix:gmatch('[^%.]+') do
        local n = rawget(t, part)
        if n == nil then n = {} rawset(t, part, n) end
        t = n
    end
    rawset(t, last, value)
end

function M.register(name, methods, getters, setters)
    wrapall(methods) wrapall(getters) wrapall(setters)
    local cls = { methods = methods, getters = getters, setters = setters, __gc = gcf, __eq = methods.__eq }
    local function index(obj, key)
        local v, isget = lookup(cls, key)
        if isget then return v(obj, key) end
        return v
    end
    cls.__index = index
    cls.__newindex = function(obj, key, value)
        if not assign(cls, obj, key, value) then
            error('field or property ' .. tostring(key) .. ' does not exist in ' .. name, 2)
        end
    end
    setpath(name, setmetatable({}, {
        __index = index,
        __newindex = function(t, key, value)
            if not assign(cls, t, key, value) then rawset(t, key, value) end
        end,
    }))
    return cls
end

function M.registerlib(name, methods)
    setpath(name, wrapall(methods))
end

function M.get(t, k)
    local v = t[k]
    if v == nil then
        local n = tonumber(k)
        if n ~= nil then v = t[n] end
    end
    return v
end

return M
";

    static readonly Dictionary<IntPtr, LuaScriptMgr> states = new Dictionary<IntPtr, LuaScriptMgr>();
    static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
    // Native entry points: kept in static fields so the GC never collects the delegates.
    static readonly KeraLua.LuaFunction dispatch = Dispatch;
    static readonly KeraLua.LuaFunction collect = Collect;

    KLua lua;
    internal IntPtr mainL;
    int sentinelRef, weakRef, genericRef, handlerRef, registerRef, registerLibRef, getRef;
    readonly Dictionary<int, object> objects = new Dictionary<int, object>();
    readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
    int nextHandle = 1;
    readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
    readonly Dictionary<Type, Type> declaredBases = new Dictionary<Type, Type>();
    readonly ConcurrentQueue<int> deadRefs = new ConcurrentQueue<int>();

    public LuaScriptMgr()
    {
        lua = new KLua(true);
        lua.Encoding = Encoding.UTF8;
        mainL = lua.Handle;
        states[mainL] = this;

        lua.NewTable();
        sentinelRef = lua.Ref(KRegistry.Index);
        // handle -> userdata, weak so that Lua can collect the userdata
        lua.NewTable();
        lua.NewTable();
        lua.PushString("__mode");
        lua.PushString("v");
        lua.RawSet(-3);
        lua.SetMetaTable(-2);
        weakRef = lua.Ref(KRegistry.Index);
        // metatable of objects whose type has no wrap
        lua.NewTable();
        lua.PushString("__gc");
        lua.PushCFunction(collect);
        lua.RawSet(-3);
        genericRef = lua.Ref(KRegistry.Index);

        lua.LoadString(BootChunk, "=ulua");
        lua.RawGetInteger(KRegistry.Index, sentinelRef);
        lua.PushCFunction(collect);
        lua.Call(2, 1);
        handlerRef = BootRef("handler");
        registerRef = BootRef("register");
        registerLibRef = BootRef("registerlib");
        getRef = BootRef("get");
        lua.Pop(1);
    }

    int BootRef(string field)
    {
        lua.GetField(-1, field);
        return lua.Ref(KRegistry.Index);
    }

    // Binds every wrap (LuaBinder is the project's generated binder) and the delegate factories.
    public void Start()
    {
        LuaBinder.Bind(mainL);
        LinkBases();
        DelegateFactory.Clear();
        DelegateFactory.Register(mainL);
    }

    public object[] DoString(string chunk, string chunkName)
    {
        return RunChunk(Encoding.UTF8.GetBytes(chunk), chunkName);
    }

    public object[] DoByteFile(string name, byte[] bytes)
    {
        return RunChunk(bytes, name);
    }

    // Reads the file from disk and runs it; the chunk is named after the file.
    public object[] DoCustomFile(string fullPath)
    {
        return RunChunk(File.ReadAllBytes(fullPath), Path.GetFileName(fullPath));
    }

    // A global function by name; null when there is none.
    public LuaFunction GetLuaFunction(string name)
    {
        DrainDeadRefs();
        if (lua.GetGlobal(name ?? "") != KType.Function)
        {
            lua.Pop(1);
            return null;
        }
        return new LuaFunction(this, lua.Ref(KRegistry.Index));
    }

    object[] RunChunk(byte[] bytes, string chunkName)
    {
        DrainDeadRefs();
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        if (lua.LoadBuffer(bytes, "@" + chunkName, "bt") != KStatus.OK || lua.PCall(0, -1, top + 1) != KStatus.OK)
        {
            ReportError(lua.ToString(-1, false));
            lua.SetTop(top);
            return null;
        }
        object[] results = PopValues(top);
        lua.SetTop(top);
        return results;
    }

    void ReportError(string message)
    {
        UnityEngine.Debug.LogError("Lua error: " + message);
    }

    // ---- calls from C# into Lua: [oldTop+1] message handler, [oldTop+2] function, then arguments

    internal int BeginPCall(LuaFunction func)
    {
        DrainDeadRefs();
        int oldTop = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        lua.RawGetInteger(KRegistry.Index, func.reference);
        return oldTop;
    }

    internal bool PCall(int oldTop, int nArgs)
    {
        if (lua.PCall(nArgs, -1, oldTop + 1) == KStatus.OK)
        {
            return true;
        }
        ReportError(lua.ToString(-1, false));
        lua.SetTop(oldTop + 1);
        return false;
    }

    internal object[] PopValues(int oldTop)
    {
        object[] values = new object[lua.GetTop() - oldTop - 1];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = ToVar(lua, oldTop + 2 + i);
        }
        lua.SetTop(oldTop + 1);
        return values;
    }

    internal void EndPCall(int oldTop)
    {
        lua.SetTop(oldTop);
    }

    internal object[] CallFunction(LuaFunction func, object[] args)
    {
        int oldTop = BeginPCall(func);
        foreach (object arg in args)
        {
            PushVar(lua, arg);
        }
        object[] results = PCall(oldTop, args.Length) ? PopValues(oldTop) : null;
        EndPCall(oldTop);
        return results;
    }

    // ---- LuaTable access (protected: metamethods may raise)

    internal object TableGet(LuaTable table, string field)
    {
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        lua.RawGetInteger(KRegistry.Index, getRef);
        lua.RawGetInteger(KRegistry.Index, table.reference);
        lua.PushString(field);
        object value = null;
        if (lua.PCall(2, 1, top + 1) == KStatus.OK)
        {
            value = ToVar(lua, -1);
        }
        else
        {
            ReportError(lua.ToString(-1, false));
        }
        lua.SetTop(top);
        return value;
    }

    internal ICollection TableContents(LuaTable table, bool keys)
    {
        List<object> values = new List<object>();
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, table.reference);
        lua.PushNil();
        while (lua.Next(top + 1))
        {
            values.Add(ToVar(lua, keys ? -2 : -1));
            lua.Pop(1);
        }
        lua.SetTop(top);
        return values;
    }

    // ---- references: LuaBase finalizers queue theirs, the main thread drops them

    internal bool RawEqual(int reference, int other)
    {
        lua.RawGetInteger(KRegistry.Index, reference);
        lua.RawGetInteger(KRegistry.Index, other);
        bool equal = lua.RawEqual(-1, -2);
        lua.Pop(2);
        return equal;
    }

    internal void ReleaseRef(int reference)
    {
        deadRefs.Enqueue(reference);
    }

    void DrainDeadRefs()
    {
        int r;
        while (deadRefs.TryDequeue(out r))
        {
            lua.Unref(KRegistry.Index, r);
        }
    }

    // ---- class registration

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        LuaScriptMgr mgr = MgrOf(L);
        mgr.lua.RawGetInteger(KRegistry.Index, mgr.registerRef);
        mgr.lua.PushString(libName);
        mgr.PushFunctionTable(regs, 0);
        mgr.PushFunctionTable(fields, 1);
        mgr.PushFunctionTable(fields, 2);
        mgr.lua.Call(4, 1);
        mgr.classRefs[t] = mgr.lua.Ref(KRegistry.Index);
        mgr.declaredBases[t] = baseType;
    }

    public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
    {
        LuaScriptMgr mgr = MgrOf(L);
        mgr.lua.RawGetInteger(KRegistry.Index, mgr.registerLibRef);
        mgr.lua.PushString(libName);
        mgr.PushFunctionTable(regs, 0);
        mgr.lua.Call(2, 0);
    }

    // kind 0: methods, 1: field getters, 2: field setters (a read-only field has none)
    void PushFunctionTable(Array items, int kind)
    {
        lua.NewTable();
        foreach (object item in items)
        {
            string name;
            LuaCSFunction f;
            if (kind == 0)
            {
                name = ((LuaMethod)item).name;
                f = ((LuaMethod)item).func;
            }
            else
            {
                name = ((LuaField)item).name;
                f = kind == 1 ? ((LuaField)item).getter : ((LuaField)item).setter;
            }
            if (f != null)
            {
                lua.PushString(name);
                PushFunction(f);
                lua.RawSet(-3);
            }
        }
    }

    // Each class's base is the nearest registered type along its declared base's chain.
    void LinkBases()
    {
        foreach (KeyValuePair<Type, int> kv in classRefs)
        {
            int baseRef = ClassRef(declaredBases[kv.Key]);
            if (baseRef > 0)
            {
                lua.RawGetInteger(KRegistry.Index, kv.Value);
                lua.PushString("base");
                lua.RawGetInteger(KRegistry.Index, baseRef);
                lua.RawSet(-3);
                lua.Pop(1);
            }
        }
    }

    // The class of the nearest registered type along the type's base chain; 0 when there is none.
    int ClassRef(Type type)
    {
        int r;
        for (; type != null; type = type.BaseType)
        {
            if (classRefs.TryGetValue(type, out r))
            {
                return r;
            }
        }
        return 0;
    }

    // ---- native entry points

    void PushFunction(LuaCSFunction f)
    {
        lua.PushInteger(functions.Count);
        functions.Add(f);
        lua.RawGetInteger(KRegistry.Index, sentinelRef);
        lua.PushCClosure(dispatch, 2);
    }

    // Every registered C# function runs here. An exception (luaL_error included) becomes the
    // (sentinel, message) pair that the Lua wrapper raises as a Lua error.
    static int Dispatch(IntPtr L)
    {
        KLua l = LuaOf(L);
        try
        {
            return functions[(int)l.ToInteger(KLua.UpValueIndex(1))](L);
        }
        catch (Exception e)
        {
            l.SetTop(0);
            l.PushCopy(KLua.UpValueIndex(2));
            l.PushString(e is LuaScriptException ? e.Message : e.GetType().Name + ": " + e.Message);
            return 2;
        }
    }

    // __gc of every userdata: drops the translator's reference to the C# object.
    static int Collect(IntPtr L)
    {
        LuaScriptMgr mgr = MgrOf(L);
        int h = Marshal.ReadInt32(LuaOf(L).ToUserData(1));
        object o;
        int current;
        if (mgr.objects.Remove(h, out o) && mgr.handles.TryGetValue(o, out current) && current == h)
        {
            mgr.handles.Remove(o);
        }
        return 0;
    }

    // ---- state lookup; a coroutine's thread finds the manager of its main thread (a wrap or
    // __gc may run on one, as the Lua base library is open)

    internal static KLua LuaOf(IntPtr L)
    {
        LuaScriptMgr mgr;
        return states.TryGetValue(L, out mgr) ? mgr.lua : KLua.FromIntPtr(L);
    }

    internal static LuaScriptMgr MgrOf(IntPtr L)
    {
        LuaScriptMgr mgr;
        if (!states.TryGetValue(L, out mgr))
        {
            KLua l = KLua.FromIntPtr(L);
            l.RawGetInteger(KRegistry.Index, (long)KeraLua.LuaRegistryIndex.MainThread);
            states.TryGetValue(l.ToPointer(-1), out mgr);
            l.Pop(1);
        }
        return mgr;
    }
}
