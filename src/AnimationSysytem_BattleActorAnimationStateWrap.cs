/*
 * Exposes AnimationSysytem.BattleActorAnimationState to Lua. Register gives
 * LuaScriptMgr.RegisterLib a table of method callbacks and a table of field getter/setter pairs,
 * filed under the type's full name. Each callback takes the Lua state pointer and reads its
 * arguments from the Lua stack, with slot 1 holding the target object. It then calls the matching
 * member of the wrapped instance, pushes any result, and returns how many values it pushed. New
 * and Play have overloads that are told apart only by the stack count, so they accept just the
 * counts they test for and raise a Lua error for any other.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; every callback is static and works only on the Lua stack it is handed.
/// </summary>
public class AnimationSysytem_BattleActorAnimationStateWrap
{
    public AnimationSysytem_BattleActorAnimationStateWrap()
    {
    }

    /// <summary>
    /// Cached once so GetClassType can push the System.Type without evaluating typeof on every
    /// call.
    /// </summary>
    private static Type classType = typeof(AnimationSysytem.BattleActorAnimationState);

    /// <summary>
    /// Must run against a Lua state before scripts can use the type; until then the registered name
    /// is unknown to that state.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each entry pairs the name Lua scripts call with the static callback that serves it;
        // "New" is the Lua-side name for the constructor callback.
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("AddClip", AddClip),
            new LuaMethod("AddAccessState", AddAccessState),
            new LuaMethod("Play", Play),
            new LuaMethod("Update", Update),
            new LuaMethod("Reset", Reset),
            new LuaMethod("IsEnd", IsEnd),
            new LuaMethod("New", _CreateAnimationSysytem_BattleActorAnimationState),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each entry pairs a getter and a setter for one public member of the wrapped class, so
        // reads and assignments from Lua both reach the .NET object.
        LuaField[] fields = new LuaField[] {
            new LuaField("animationClips", get_animationClips, set_animationClips),
            new LuaField("accessStates", get_accessStates, set_accessStates),
            new LuaField("accessType", get_accessType, set_accessType),
            new LuaField("currentClipIndex", get_currentClipIndex, set_currentClipIndex),
            new LuaField("mode", get_mode, set_mode),
        };

        // The last argument passes object as the base type, so no other wrapped class's members
        // are inherited here.
        LuaScriptMgr.RegisterLib(L, "AnimationSysytem.BattleActorAnimationState", typeof(AnimationSysytem.BattleActorAnimationState), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateAnimationSysytem_BattleActorAnimationState(IntPtr L)
    {
        // The stack count is the only thing that picks the constructor overload; argument types
        // are not inspected before the choice is made.
        int count = LuaDLL.lua_gettop(L);

        // With no arguments the default constructor runs; calling New with one or two values falls
        // through to the error below.
        if (count == 0)
        {
            AnimationSysytem.BattleActorAnimationState obj = new AnimationSysytem.BattleActorAnimationState();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 3)
        {
            // Slots 1 and 2 both have to be Unity Animation objects, and slot 3 an
            // ActorAnimationType, for the three-argument constructor.
            UnityEngine.Animation arg0 = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Animation));
            UnityEngine.Animation arg1 = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Animation));
            AnimationSysytem.ActorAnimationType arg2 = (AnimationSysytem.ActorAnimationType)LuaScriptMgr.GetNetObject(L, 3, typeof(AnimationSysytem.ActorAnimationType));
            AnimationSysytem.BattleActorAnimationState obj = new AnimationSysytem.BattleActorAnimationState(arg0, arg1, arg2);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // Raises a Lua error for any count other than 0 or 3.
        LuaDLL.luaL_error(L, "invalid arguments to method: AnimationSysytem.BattleActorAnimationState.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Returns one value: the System.Type of the wrapped class.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_animationClips(IntPtr L)
    {
        // Slot 1 is the object being indexed; the getters take no other argument.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        // A null here means slot 1 did not resolve to a wrapped instance, and the error text below
        // depends on what was there instead.
        if (obj == null)
        {
            // A plain Lua table in slot 1 reports an unknown member, while any other value, nil
            // included, reports indexing a nil value.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name animationClips");
            else
                LuaDLL.luaL_error(L, "attempt to index animationClips on a nil value");
        }

        // The list goes to Lua as an object reference rather than as a Lua table, so Lua code
        // works on the same .NET list the instance holds.
        LuaScriptMgr.PushObject(L, obj.animationClips);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_accessStates(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name accessStates");
            else
                LuaDLL.luaL_error(L, "attempt to index accessStates on a nil value");
        }

        // Like animationClips, the list is pushed as an object, so changes made from Lua act on
        // the instance's own list.
        LuaScriptMgr.PushObject(L, obj.accessStates);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_accessType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name accessType");
            else
                LuaDLL.luaL_error(L, "attempt to index accessType on a nil value");
        }

        // The enum value is pushed with Push, not PushObject, the same call used for the integer
        // and WrapMode getters.
        LuaScriptMgr.Push(L, obj.accessType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_currentClipIndex(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name currentClipIndex");
            else
                LuaDLL.luaL_error(L, "attempt to index currentClipIndex on a nil value");
        }

        // Pushed as a Lua number.
        LuaScriptMgr.Push(L, obj.currentClipIndex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name mode");
            else
                LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
        }

        LuaScriptMgr.Push(L, obj.mode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_animationClips(IntPtr L)
    {
        // Setters share the getters' null handling, so assigning to a member of nil or of a plain
        // table raises the same two errors.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name animationClips");
            else
                LuaDLL.luaL_error(L, "attempt to index animationClips on a nil value");
        }

        // The new value is read from slot 3, with slot 2 left unread, following the object, key,
        // value order of a Lua assignment. It must be a wrapped .NET List, which replaces the
        // instance's list reference.
        obj.animationClips = (System.Collections.Generic.List<AnimationSysytem.UnitAnimationClip>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<AnimationSysytem.UnitAnimationClip>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_accessStates(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name accessStates");
            else
                LuaDLL.luaL_error(L, "attempt to index accessStates on a nil value");
        }

        // Replaces the whole list reference; nothing is merged into the old list.
        obj.accessStates = (System.Collections.Generic.List<AnimationSysytem.BattleActorAnimationState>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<AnimationSysytem.BattleActorAnimationState>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_accessType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name accessType");
            else
                LuaDLL.luaL_error(L, "attempt to index accessType on a nil value");
        }

        // Slot 3 must be an ActorAnimationType object.
        obj.accessType = (AnimationSysytem.ActorAnimationType)LuaScriptMgr.GetNetObject(L, 3, typeof(AnimationSysytem.ActorAnimationType));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_currentClipIndex(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name currentClipIndex");
            else
                LuaDLL.luaL_error(L, "attempt to index currentClipIndex on a nil value");
        }

        // The Lua number is cast to int, which drops any fraction, so assigning 2.9 stores 2.
        obj.currentClipIndex = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name mode");
            else
                LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
        }

        // Slot 3 must be a UnityEngine.WrapMode object.
        obj.mode = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WrapMode));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddClip(IntPtr L)
    {
        // Expects exactly four values: the instance, then a string, a boolean and a number.
        LuaScriptMgr.CheckArgsCount(L, 4);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
        // Lua strings, booleans and numbers are read directly here, with no .NET wrapping needed.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
        // Lua numbers arrive as double and are narrowed to float, so a value such as 0.1 is stored
        // with float precision.
        float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
        // Returns nothing to Lua; any effect lives only inside the instance.
        obj.AddClip(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddAccessState(IntPtr L)
    {
        // Expects the instance in slot 1 and a second BattleActorAnimationState in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
        AnimationSysytem.BattleActorAnimationState arg0 = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObject(L, 2, typeof(AnimationSysytem.BattleActorAnimationState));
        // Hands the second state to the first; this wrapper returns nothing to Lua.
        obj.AddAccessState(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Play(IntPtr L)
    {
        // As with New, only the stack count chooses the overload. A Lua call obj:Play(t, m) puts
        // obj, t and m on the stack, giving 3.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            // With two values, the single-WrapMode overload runs and nothing is returned to Lua.
            AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
            UnityEngine.WrapMode arg0 = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.WrapMode));
            obj.Play(arg0);
            return 0;
        }
        else if (count == 3)
        {
            AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
            // With three values, slot 2 is the animation type and slot 3 the wrap mode.
            AnimationSysytem.ActorAnimationType arg0 = (AnimationSysytem.ActorAnimationType)LuaScriptMgr.GetNetObject(L, 2, typeof(AnimationSysytem.ActorAnimationType));
            UnityEngine.WrapMode arg1 = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WrapMode));
            AnimationSysytem.BattleActorAnimationState o = obj.Play(arg0,arg1);
            // Unlike the two-argument form, this overload's result state is passed back as one
            // return value.
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }

        // Raises a Lua error for any count other than 2 or 3.
        LuaDLL.luaL_error(L, "invalid arguments to method: AnimationSysytem.BattleActorAnimationState.Play");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        // Takes only the instance; Lua code has to call it each time the state should advance.
        LuaScriptMgr.CheckArgsCount(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
        obj.Update();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Reset(IntPtr L)
    {
        // Takes only the instance and returns nothing to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
        obj.Reset();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsEnd(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        AnimationSysytem.BattleActorAnimationState obj = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationState");
        // The result reaches Lua as a boolean, the only value this callback returns.
        bool o = obj.IsEnd();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
