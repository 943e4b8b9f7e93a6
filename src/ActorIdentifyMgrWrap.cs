/*
 * Exposes the actor lookup manager to Lua scripts as a library named ActorIdentifyMgr, with one
 * static callback per scripted method. Register must run on a Lua state before scripts can call
 * any of them. Each callback follows the same pattern: check the argument count, take the manager
 * from stack index 1, convert the remaining stack slots into C# values, call the matching manager
 * method, and push any result. Scripts obtain the instance through Singleton, because New only
 * raises an error. AddRect2D and AddRound2D also turn Lua functions into C# delegates that call
 * back into the same state later.
 */
using System;
using LuaInterface;

public class ActorIdentifyMgrWrap
{
    /// <summary>
    /// Cached Type object that GetClassType hands back to Lua, so scripts can compare against or
    /// reflect on the wrapped class.
    /// </summary>
    private static Type classType = typeof(ActorIdentifyMgr);

    /// <summary>
    /// Builds the table of Lua-visible names and their callbacks, then registers them under
    /// "ActorIdentifyMgr" with System.Object as the base type; a name added to the regs array but
    /// not implemented here, or the reverse, leaves that member unreachable from Lua.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Singleton", Singleton),
            new LuaMethod("Update", Update),
            new LuaMethod("SetActorAttackDistance", SetActorAttackDistance),
            new LuaMethod("AddActor", AddActor),
            new LuaMethod("AddRect2D", AddRect2D),
            new LuaMethod("RemoveRect2D", RemoveRect2D),
            new LuaMethod("AddRound2D", AddRound2D),
            new LuaMethod("RemoveRound2D", RemoveRound2D),
            new LuaMethod("TryGetActorIdByTransform", TryGetActorIdByTransform),
            new LuaMethod("SetActorIndentifyEnable", SetActorIndentifyEnable),
            new LuaMethod("GetActorListBySphere", GetActorListBySphere),
            new LuaMethod("GetActorListBySector", GetActorListBySector),
            new LuaMethod("GetActorListByRect", GetActorListByRect),
            new LuaMethod("RemoveActor", RemoveActor),
            new LuaMethod("Clear", Clear),
            new LuaMethod("New", _CreateActorIdentifyMgr),
            new LuaMethod("GetClassType", GetClassType)
        };
        // Empty field list, so no properties or fields of the manager are readable or writable
        // from Lua; only the methods above are exposed.
        LuaField[] fields = new LuaField[]
        {
        };
        LuaScriptMgr.RegisterLib(L, "ActorIdentifyMgr", typeof(ActorIdentifyMgr), regs, fields, typeof(System.Object));
    }

    /// <summary>
    /// The MonoPInvokeCallback attribute lets these static methods be passed to native Lua as
    /// function pointers under ahead-of-time compilation; every callback here carries it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateActorIdentifyMgr(IntPtr L)
    {
        // Registered as "New", this raises a Lua error on every call, so scripts cannot construct
        // the manager and must go through Singleton instead.
        LuaDLL.luaL_error(L, "ActorIdentifyMgr class does not have a constructor function");
        // Each callback returns how many values it pushed onto the Lua stack; 0 means the Lua call
        // yields nothing.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Singleton(IntPtr L)
    {
        // Takes no arguments because Singleton is a static call, so unlike the instance methods
        // below there is no self slot at index 1.
        LuaScriptMgr.CheckArgsCount(L, 0);
        ActorIdentifyMgr obj = ActorIdentifyMgr.Singleton();
        LuaScriptMgr.PushObject(L, obj);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        // The expected count includes the manager itself at index 1, so a script calling
        // mgr:Update() passes exactly one value.
        LuaScriptMgr.CheckArgsCount(L, 1);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        obj.Update();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActorAttackDistance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // The cast from the Lua number truncates toward zero, so 3.7 becomes 3 and -3.7 becomes
        // -3; the same holds for every Int32 argument in this class.
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Single arg1 = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        obj.SetActorAttackDistance(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddActor(IntPtr L)
    {
        // Eight stack slots: the manager plus the seven values forwarded to AddActor, read
        // strictly by position.
        LuaScriptMgr.CheckArgsCount(L, 8);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // Index 2 is fetched as a C# object implementing IActorIdentify rather than a Unity
        // object, while index 4 goes through GetUnityObject because it must be a Transform.
        IActorIdentify arg0 = (IActorIdentify)LuaScriptMgr.GetNetObject(L, 2, typeof(IActorIdentify));
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
        System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
        System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 6);
        System.Single arg5 = (System.Single)LuaScriptMgr.GetNumber(L, 7);
        System.Single arg6 = (System.Single)LuaScriptMgr.GetNumber(L, 8);
        obj.AddActor(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddRect2D(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // The GameObject at index 2 and the two integers at indices 3 and 4 are read first;
        // indices 5 and 6 hold the two callbacks.
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
        System.Action<System.Int32, System.Int32> arg3 = null;
        // The type test decides how the callback is obtained: anything other than a Lua function
        // is taken as an existing C# delegate of the same signature, while a Lua function is
        // wrapped in a new closure.
        LuaTypes funcType3 = LuaDLL.lua_type(L, 5);

        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            arg3 = (System.Action<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<System.Int32,System.Int32>));
        }
        else
        {
            // The LuaFunction reference and the state pointer L are captured by the closure, so
            // the delegate stays callable after this method returns, for as long as the manager
            // keeps it.
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg3 = (param0, param1) =>
            {
                // BeginPCall returns the stack top before the call; PCall pushes nothing itself
                // beyond the two integers pushed here, and EndPCall uses the saved top to restore
                // the stack so repeated callbacks do not leave values behind.
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                // The 2 tells the call how many arguments were pushed; it must match the two Push
                // calls above, or the Lua function receives shifted or missing parameters.
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        // Second callback, read from index 6 with the same rule as the first: a Lua function is
        // wrapped, anything else is taken as a C# delegate.
        System.Action<System.Int32, System.Int32> arg4 = null;
        LuaTypes funcType4 = LuaDLL.lua_type(L, 6);

        if (funcType4 != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (System.Action<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<System.Int32,System.Int32>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
            arg4 = (param0, param1) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        // Both delegates are handed to the manager, which decides when they fire; this wrapper
        // only fixes how each one forwards its two integers into Lua.
        obj.AddRect2D(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveRect2D(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.RemoveRect2D(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddRound2D(IntPtr L)
    {
        // Same six-slot layout and callback handling as AddRect2D, forwarded to AddRound2D
        // instead.
        LuaScriptMgr.CheckArgsCount(L, 6);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
        System.Action<System.Int32, System.Int32> arg3 = null;
        LuaTypes funcType3 = LuaDLL.lua_type(L, 5);

        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            arg3 = (System.Action<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<System.Int32,System.Int32>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg3 = (param0, param1) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        System.Action<System.Int32, System.Int32> arg4 = null;
        LuaTypes funcType4 = LuaDLL.lua_type(L, 6);

        if (funcType4 != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (System.Action<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<System.Int32,System.Int32>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
            arg4 = (param0, param1) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        // Takes the same argument order as AddRect2D, so a script can switch between the two
        // shapes by changing only the method name.
        obj.AddRound2D(arg0, arg1, arg2, arg3, arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveRound2D(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // The single integer is the key passed to RemoveRound2D; like RemoveRect2D it carries no
        // callbacks, so removal needs only this number.
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.RemoveRound2D(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TryGetActorIdByTransform(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
        // The integer returned by TryGetActorIdByTransform is pushed unchanged, so whatever value
        // the manager uses when no actor matches reaches the script as an ordinary number.
        System.Int32 o = obj.TryGetActorIdByTransform(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActorIndentifyEnable(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // The third slot is read as a Lua boolean, while the id at index 2 is truncated to an
        // integer like the other ids.
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.SetActorIndentifyEnable(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActorListBySphere(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // The position is read as a Vector3 from index 2, followed by a float at index 3 and an
        // integer at index 4, in the same order GetActorListBySphere takes them.
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        System.Single arg1 = (System.Single)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
        System.Int32[] o = obj.GetActorListBySphere(arg0, arg1, arg2);
        // The int array from the manager is pushed as one value, which is why the callback returns
        // 1 even when the array is empty.
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActorListBySector(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // Two Vector3 values come first, then two floats and an integer; GetActorListByRect below
        // reads exactly the same layout, so the two calls differ only in the shape the manager
        // tests against.
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
        System.Single arg2 = (System.Single)LuaScriptMgr.GetNumber(L, 4);
        System.Single arg3 = (System.Single)LuaScriptMgr.GetNumber(L, 5);
        System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 6);
        System.Int32[] o = obj.GetActorListBySector(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActorListByRect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
        UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
        System.Single arg2 = (System.Single)LuaScriptMgr.GetNumber(L, 4);
        System.Single arg3 = (System.Single)LuaScriptMgr.GetNumber(L, 5);
        System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 6);
        // The result is pushed to Lua in the same way as the sphere and sector queries.
        System.Int32[] o = obj.GetActorListByRect(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveActor(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // The id is truncated from the Lua number before removal, so 5.9 removes the actor keyed
        // 5.
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.RemoveActor(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Clear(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        ActorIdentifyMgr obj = (ActorIdentifyMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActorIdentifyMgr");
        // Clear takes only the manager at index 1 and forwards no arguments; what it resets is
        // decided entirely by the manager.
        obj.Clear();
        return 0;
    }
}
