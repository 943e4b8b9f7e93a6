// Stand-in for uLua's LuaScriptMgr: a real Lua 5.4 state (KeraLua) with uLua's class registration and object translator.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LuaInterface;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;
using KStatus = KeraLua.LuaStatus;
using KRegistry = KeraLua.LuaRegistry;

public partial class LuaScriptMgr
{
    // Lua side of the runtime. C# functions return (SENTINEL, message) instead of raising, and the
    // Lua wrapper made by wrap() raises the error: no Lua error ever unwinds through C# frames.
    // A class's metatable (cls) resolves methods, then field getters, then its base class.
    const string BootChunk = @"
local SENT, gcf, tostr, logf = ...
local rawequal, rawget, rawset, error, select, type, tostring, tonumber, pairs, setmetatable, getmetatable =
      rawequal, rawget, rawset, error, select, type, tostring, tonumber, pairs, setmetatable, getmetatable
local traceback, concat = debug.traceback, table.concat
local G = _G
local M = {}

local function check(...)
    if rawequal((...), SENT) then error(select(2, ...), 2) end
    return ...
end
local function wrap(cf)
    return function(...) return check(cf(...)) end
end
local function wrapall(t)
    for k, f in pairs(t) do t[k] = wrap(f) end
    return t
end
tostr = wrap(tostr)
logf = wrap(logf)
M.tostr = tostr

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
    return nil, false
end

local function assign(cls, obj, key, value)
    local c = cls
    repeat
        local s = c.setters[key]
        if s ~= nil then s(obj, key, value) return true end
        if c.getters[key] ~= nil then
            error('field ' .. tostring(key) .. ' of ' .. cls.__name .. ' is read-only', 3)
        end
        c = c.base
    until c == nil
    return false
end

local function setpath(name, value)
    local t, last = G, nil
    for part in name:gmatch('[^%.]+') do
        if last ~= nil then
            local n = rawget(t, last)
            if n == nil then n = {} rawset(t, last, n) end
            t = n
        end
        last = part
    end
    local old = rawget(t, last)
    if type(old) == 'table' and old ~= value and getmetatable(old) == nil then
        for k, v in pairs(old) do
            if rawget(value, k) == nil then rawset(value, k, v) end
        end
    end
    rawset(t, last, value)
end

function M.register(name, methods, getters, setters)
    wrapall(methods) wrapall(getters) wrapall(setters)
    local cls = { methods = methods, getters = getters, setters = setters,
                  __name = name, __gc = gcf, __tostring = tostr, __eq = methods.__eq }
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
    local ct = {}
    for k, f in pairs(methods) do ct[k] = f end
    setmetatable(ct, {
        __index = index,
        __newindex = function(t, key, value)
            if not assign(cls, t, key, value) then rawset(t, key, value) end
        end,
        __call = function(t, ...)
            local new = methods.New
            if new == nil then error(name .. ' has no constructor', 2) end
            return new(...)
        end,
    })
    setpath(name, ct)
    return cls
end

function M.registerlib(name, methods)
    setpath(name, wrapall(methods))
end

function M.genericindex(obj, key)
    local mt = getmetatable(obj)
    error('member ' .. tostring(key) .. ' not found: C# type ' .. tostring(mt and mt.__name) .. ' has no Lua binding', 2)
end

function M.get(t, k)
    local v = t[k]
    if v == nil and type(k) == 'string' then
        local n = tonumber(k)
        if n ~= nil then v = t[n] end
    end
    return v
end

function M.set(t, k, v)
    t[k] = v
end

G.print = function(...)
    local parts = {}
    for i = 1, select('#', ...) do parts[i] = tostring((select(i, ...))) end
    logf(concat(parts, '\t'))
end

return M
";

    const int UdMagic = 0x4C754131;
    const int UdSize = 8;

    static readonly Dictionary<IntPtr, LuaScriptMgr> states = new Dictionary<IntPtr, LuaScriptMgr>();
    static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
    static readonly Dictionary<LuaCSFunction, int> functionIds = new Dictionary<LuaCSFunction, int>();
    // Native entry points: kept in static fields so the GC never collects the delegates.
    static readonly KeraLua.LuaFunction dispatch = Dispatch;
    static readonly KeraLua.LuaFunction collect = Collect;
    static readonly LuaCSFunction toStringFunc = ObjectToString;
    static readonly LuaCSFunction printFunc = Print;
    static IntPtr lastL;
    static KLua lastLua;

    KLua lua;
    IntPtr mainL;
    int sentinelRef, weakRef, bootRef, handlerRef, registerRef, registerLibRef, getRef, setRef;
    readonly Dictionary<int, object> objects = new Dictionary<int, object>();
    readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
    int nextHandle = 1;
    readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
    readonly Dictionary<Type, Type> declaredBases = new Dictionary<Type, Type>();
    readonly Dictionary<Type, int> metatables = new Dictionary<Type, int>();
    readonly Dictionary<Type, int> genericMetatables = new Dictionary<Type, int>();
    readonly ConcurrentQueue<int> deadRefs = new ConcurrentQueue<int>();

    public LuaScriptMgr()
    {
        lua = new KLua(true);
        lua.Encoding = Encoding.UTF8;
        mainL = lua.Handle;
        states[mainL] = this;
        lastL = IntPtr.Zero;

        lua.NewTable();
        sentinelRef = lua.Ref(KRegistry.Index);
        lua.NewTable();
        lua.NewTable();
        lua.PushString("__mode");
        lua.PushString("v");
        lua.RawSet(-3);
        lua.SetMetaTable(-2);
        weakRef = lua.Ref(KRegistry.Index);

        if (lua.LoadBuffer(Encoding.UTF8.GetBytes(BootChunk), "=ulua", "t") != KStatus.OK)
        {
            throw new InvalidOperationException("uLua boot chunk: " + lua.ToString(-1, false));
        }
        lua.RawGetInteger(KRegistry.Index, sentinelRef);
        lua.PushCFunction(collect);
        PushFunction(lua, toStringFunc);
        PushFunction(lua, printFunc);
        if (lua.PCall(4, 1, 0) != KStatus.OK)
        {
            throw new InvalidOperationException("uLua boot chunk: " + lua.ToString(-1, false));
        }
        bootRef = lua.Ref(KRegistry.Index);
        handlerRef = BootRef("handler");
        registerRef = BootRef("register");
        registerLibRef = BootRef("registerlib");
        getRef = BootRef("get");
        setRef = BootRef("set");
    }

    int BootRef(string field)
    {
        lua.RawGetInteger(KRegistry.Index, bootRef);
        lua.PushString(field);
        lua.RawGet(-2);
        int r = lua.Ref(KRegistry.Index);
        lua.Pop(1);
        return r;
    }

    internal IntPtr MainState
    {
        get { return mainL; }
    }

    // Binds every wrap (LuaBinder is the project's generated binder) and the delegate factories.
    public void Start()
    {
        LuaBinder.Bind(mainL);
        DelegateFactory.Clear();
        DelegateFactory.Register(mainL);
    }

    public object[] DoString(string chunk, string chunkName)
    {
        return RunChunk(chunk == null ? null : Encoding.UTF8.GetBytes(chunk), chunkName);
    }

    public object[] DoByteFile(string name, byte[] bytes)
    {
        return RunChunk(bytes, name);
    }

    // Reads the file from disk and runs it; the chunk is named after the file.
    public object[] DoCustomFile(string fullPath)
    {
        if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
        {
            ReportError("cannot open " + fullPath);
            return null;
        }
        return RunChunk(File.ReadAllBytes(fullPath), Path.GetFileName(fullPath));
    }

    // A global function by name ("a.b.c" walks tables); null when it is missing or not a function.
    public LuaFunction GetLuaFunction(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        DrainDeadRefs();
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, (long)KeraLua.LuaRegistryIndex.Globals);
        foreach (string part in name.Split('.'))
        {
            if (lua.Type(-1) != KType.Table)
            {
                lua.SetTop(top);
                return null;
            }
            PushStr(lua, part);
            lua.RawGet(-2);
            lua.Remove(-2);
        }
        LuaFunction func = null;
        if (lua.Type(-1) == KType.Function)
        {
            func = new LuaFunction(this, lua.Ref(KRegistry.Index));
            func.name = name;
        }
        lua.SetTop(top);
        return func;
    }

    object[] RunChunk(byte[] bytes, string chunkName)
    {
        if (bytes == null)
        {
            ReportError("no chunk to run: " + chunkName);
            return null;
        }
        DrainDeadRefs();
        int offset = bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF ? 3 : 0;
        if (offset > 0)
        {
            byte[] rest = new byte[bytes.Length - offset];
            Array.Copy(bytes, offset, rest, 0, rest.Length);
            bytes = rest;
        }
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        if (lua.LoadBuffer(bytes, "@" + (chunkName ?? "chunk"), "bt") != KStatus.OK)
        {
            ReportError(ToStr(lua, -1));
            lua.SetTop(top);
            return null;
        }
        if (lua.PCall(0, -1, top + 1) != KStatus.OK)
        {
            ReportError(ToStr(lua, -1));
            lua.SetTop(top);
            return null;
        }
        object[] results = PopValues(top);
        lua.SetTop(top);
        return results;
    }

    internal void ReportError(string message)
    {
        UnityEngine.Debug.LogError("Lua error: " + message);
    }

    // ---- calls from C# into Lua: [oldTop+1] message handler, [oldTop+2] function, then arguments

    internal int BeginPCall(LuaFunction func)
    {
        DrainDeadRefs();
        int oldTop = lua.GetTop();
        lua.CheckStack(8);
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        if (func.reference > 0)
        {
            lua.RawGetInteger(KRegistry.Index, func.reference);
        }
        else
        {
            lua.PushNil();
        }
        return oldTop;
    }

    internal bool PCall(LuaFunction func, int oldTop, int nArgs)
    {
        int have = lua.GetTop() - oldTop - 2;
        if (have < nArgs && func.thread != IntPtr.Zero)
        {
            // The wraps' callbacks push their arguments onto the L they captured, which is the
            // coroutine the function came from: move them over to the main stack.
            KLua from = LuaOf(func.thread);
            int missing = nArgs - have;
            if (from.GetTop() >= missing)
            {
                from.XMove(lua, missing);
            }
        }
        if (lua.GetTop() - oldTop - 2 < nArgs || lua.Type(oldTop + 2) != KType.Function)
        {
            ReportError("cannot call " + (func.name ?? "function") + ": disposed or arguments missing");
            lua.SetTop(oldTop + 1);
            return false;
        }
        if (lua.PCall(nArgs, -1, oldTop + 1) != KStatus.OK)
        {
            ReportError(ToStr(lua, -1));
            lua.SetTop(oldTop + 1);
            return false;
        }
        return true;
    }

    internal object[] PopValues(int oldTop)
    {
        int top = lua.GetTop();
        int n = Math.Max(0, top - oldTop - 1);
        object[] values = new object[n];
        for (int i = 0; i < n; i++)
        {
            values[i] = ToVar(lua, oldTop + 2 + i);
        }
        if (top > oldTop + 1)
        {
            lua.SetTop(oldTop + 1);
        }
        return values;
    }

    internal void EndPCall(int oldTop)
    {
        lua.SetTop(oldTop);
    }

    internal object[] CallFunction(LuaFunction func, object[] args)
    {
        if (func.reference <= 0)
        {
            ReportError("call of a disposed LuaFunction " + func.name);
            return null;
        }
        int n = args == null ? 0 : args.Length;
        int oldTop = BeginPCall(func);
        lua.CheckStack(n + 8);
        for (int i = 0; i < n; i++)
        {
            PushVar(lua, args[i]);
        }
        object[] results = PCall(func, oldTop, n) ? PopValues(oldTop) : null;
        EndPCall(oldTop);
        return results;
    }

    // ---- LuaTable access (protected: metamethods may raise)

    internal object TableGet(LuaTable table, string field)
    {
        if (table.reference <= 0)
        {
            return null;
        }
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        lua.RawGetInteger(KRegistry.Index, getRef);
        lua.RawGetInteger(KRegistry.Index, table.reference);
        PushStr(lua, field);
        object value = null;
        if (lua.PCall(2, 1, top + 1) == KStatus.OK)
        {
            value = ToVar(lua, -1);
        }
        else
        {
            ReportError(ToStr(lua, -1));
        }
        lua.SetTop(top);
        return value;
    }

    internal void TableSet(LuaTable table, string field, object value)
    {
        if (table.reference <= 0)
        {
            return;
        }
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, handlerRef);
        lua.RawGetInteger(KRegistry.Index, setRef);
        lua.RawGetInteger(KRegistry.Index, table.reference);
        PushStr(lua, field);
        PushVar(lua, value);
        if (lua.PCall(3, 0, top + 1) != KStatus.OK)
        {
            ReportError(ToStr(lua, -1));
        }
        lua.SetTop(top);
    }

    internal ICollection TableContents(LuaTable table, bool keys)
    {
        List<object> values = new List<object>();
        if (table.reference <= 0)
        {
            return values;
        }
        int top = lua.GetTop();
        lua.RawGetInteger(KRegistry.Index, table.reference);
        int t = lua.GetTop();
        lua.PushNil();
        while (lua.Next(t))
        {
            values.Add(ToVar(lua, keys ? -2 : -1));
            lua.Pop(1);
        }
        lua.SetTop(top);
        return values;
    }

    // ---- references

    internal void ReleaseRef(int reference, bool now)
    {
        if (now)
        {
            lua.Unref(KRegistry.Index, reference);
        }
        else
        {
            deadRefs.Enqueue(reference);
        }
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
        KLua l = LuaOf(L);
        int top = l.GetTop();
        l.CheckStack(12);
        l.RawGetInteger(KRegistry.Index, mgr.handlerRef);
        l.RawGetInteger(KRegistry.Index, mgr.registerRef);
        PushStr(l, libName);
        mgr.PushFunctionTable(l, regs, 0);
        mgr.PushFunctionTable(l, fields, 1);
        mgr.PushFunctionTable(l, fields, 2);
        if (l.PCall(4, 1, top + 1) != KStatus.OK)
        {
            mgr.ReportError("RegisterLib " + libName + ": " + ToStr(l, -1));
            l.SetTop(top);
            return;
        }
        int cls = l.Ref(KRegistry.Index);
        l.SetTop(top);
        int old;
        if (mgr.classRefs.TryGetValue(t, out old))
        {
            l.Unref(KRegistry.Index, old);
        }
        mgr.classRefs[t] = cls;
        mgr.declaredBases[t] = baseType;
        mgr.metatables.Clear();
        mgr.LinkBases(l);
    }

    public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
    {
        LuaScriptMgr mgr = MgrOf(L);
        KLua l = LuaOf(L);
        int top = l.GetTop();
        l.CheckStack(12);
        l.RawGetInteger(KRegistry.Index, mgr.handlerRef);
        l.RawGetInteger(KRegistry.Index, mgr.registerLibRef);
        PushStr(l, libName);
        mgr.PushFunctionTable(l, regs, 0);
        if (l.PCall(2, 0, top + 1) != KStatus.OK)
        {
            mgr.ReportError("RegisterLib " + libName + ": " + ToStr(l, -1));
        }
        l.SetTop(top);
    }

    // kind 0: methods, 1: field getters, 2: field setters
    void PushFunctionTable(KLua l, Array items, int kind)
    {
        l.NewTable();
        if (items == null)
        {
            return;
        }
        foreach (object item in items)
        {
            string name;
            LuaCSFunction f;
            if (kind == 0)
            {
                LuaMethod m = (LuaMethod)item;
                name = m.name;
                f = m.func;
            }
            else
            {
                LuaField fd = (LuaField)item;
                name = fd.name;
                f = kind == 1 ? fd.getter : fd.setter;
            }
            if (name == null || f == null)
            {
                continue;
            }
            PushStr(l, name);
            PushFunction(l, f);
            l.RawSet(-3);
        }
    }

    // Each class's base is the nearest registered type along its declared base's chain.
    void LinkBases(KLua l)
    {
        foreach (KeyValuePair<Type, int> kv in classRefs)
        {
            int baseRef = -1;
            for (Type cur = declaredBases[kv.Key]; cur != null; cur = cur.BaseType)
            {
                int r;
                if (cur != kv.Key && classRefs.TryGetValue(cur, out r))
                {
                    baseRef = r;
                    break;
                }
            }
            l.RawGetInteger(KRegistry.Index, kv.Value);
            l.PushString("base");
            if (baseRef > 0)
            {
                l.RawGetInteger(KRegistry.Index, baseRef);
            }
            else
            {
                l.PushNil();
            }
            l.RawSet(-3);
            l.Pop(1);
        }
    }

    // The metatable for a runtime type: its own or its nearest registered base type's, else a
    // per-type generic one that only names the type.
    int MetatableFor(KLua l, Type type)
    {
        int r;
        if (metatables.TryGetValue(type, out r))
        {
            return r;
        }
        for (Type cur = type; cur != null; cur = cur.BaseType)
        {
            if (classRefs.TryGetValue(cur, out r))
            {
                metatables[type] = r;
                return r;
            }
        }
        if (!genericMetatables.TryGetValue(type, out r))
        {
            l.CheckStack(6);
            l.NewTable();
            l.PushString("__name");
            PushStr(l, type.FullName ?? type.Name);
            l.RawSet(-3);
            l.PushString("__gc");
            l.PushCFunction(collect);
            l.RawSet(-3);
            l.RawGetInteger(KRegistry.Index, bootRef);
            l.PushString("tostr");
            l.RawGet(-2);
            l.PushString("__tostring");
            l.Insert(-2);
            l.RawSet(-4);
            l.PushString("genericindex");
            l.RawGet(-2);
            l.PushString("__index");
            l.Insert(-2);
            l.RawSet(-4);
            l.Pop(1);
            r = l.Ref(KRegistry.Index);
            genericMetatables[type] = r;
        }
        metatables[type] = r;
        return r;
    }

    // ---- native entry points

    void PushFunction(KLua l, LuaCSFunction f)
    {
        int id;
        if (!functionIds.TryGetValue(f, out id))
        {
            id = functions.Count;
            functions.Add(f);
            functionIds[f] = id;
        }
        l.PushInteger(id);
        l.RawGetInteger(KRegistry.Index, sentinelRef);
        l.PushCClosure(dispatch, 2);
    }

    // Every registered C# function runs here. An exception (luaL_error included) becomes the
    // (sentinel, message) pair that the Lua wrapper raises as a Lua error.
    static int Dispatch(IntPtr L)
    {
        KLua l = LuaOf(L);
        try
        {
            int id = (int)l.ToInteger(KLua.UpValueIndex(1));
            return functions[id](L);
        }
        catch (Exception e)
        {
            l.SetTop(0);
            l.PushCopy(KLua.UpValueIndex(2));
            PushStr(l, ErrorText(e));
            return 2;
        }
    }

    static string ErrorText(Exception e)
    {
        if (e is LuaScriptException)
        {
            return e.Message;
        }
        string text = e.GetType().Name + ": " + e.Message;
        if (e.StackTrace != null)
        {
            string[] frames = e.StackTrace.Split('\n');
            for (int i = 0; i < frames.Length && i < 3; i++)
            {
                text += "\n" + frames[i].TrimEnd();
            }
        }
        return text;
    }

    // __gc of every userdata: drops the translator's reference to the C# object.
    static int Collect(IntPtr L)
    {
        try
        {
            KLua l = LuaOf(L);
            int h;
            LuaScriptMgr mgr = MgrOf(L);
            if (mgr != null && TryHandle(l, 1, out h))
            {
                object o;
                if (mgr.objects.TryGetValue(h, out o))
                {
                    mgr.objects.Remove(h);
                    int current;
                    if (mgr.handles.TryGetValue(o, out current) && current == h)
                    {
                        mgr.handles.Remove(o);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        return 0;
    }

    static int ObjectToString(IntPtr L)
    {
        object o = GetLuaObject(L, 1);
        PushStr(LuaOf(L), o == null ? "nil" : o.ToString());
        return 1;
    }

    static int Print(IntPtr L)
    {
        UnityEngine.Debug.Log(GetLuaString(L, 1));
        return 0;
    }

    // ---- state lookup

    internal static KLua LuaOf(IntPtr L)
    {
        if (L == lastL && lastLua != null)
        {
            return lastLua;
        }
        LuaScriptMgr mgr;
        KLua l = states.TryGetValue(L, out mgr) ? mgr.lua : KLua.FromIntPtr(L);
        lastL = L;
        lastLua = l;
        return l;
    }

    internal static LuaScriptMgr MgrOf(IntPtr L)
    {
        LuaScriptMgr mgr;
        if (states.TryGetValue(L, out mgr))
        {
            return mgr;
        }
        KLua l = LuaOf(L);
        l.RawGetInteger(KRegistry.Index, (long)KeraLua.LuaRegistryIndex.MainThread);
        IntPtr main = l.ToPointer(-1);
        l.Pop(1);
        states.TryGetValue(main, out mgr);
        return mgr;
    }
}
