/*
 * Exposes the battle actor animation controller to Lua scripts through the LuaInterface binding
 * layer. Register builds a table of callable methods and a table of getter/setter pairs, then
 * hands both to LuaScriptMgr.RegisterLib under the class name; this must run before any Lua code
 * uses the type. Each callback receives only the Lua state pointer and reads its arguments off the
 * Lua stack, with the controller instance at index 1. It then calls the matching controller member
 * and returns the number of values it pushed back onto the stack. Property setters read the new
 * value from index 3 and ignore index 2.
 */
using System;
using LuaInterface;

public class AnimationSysytem_BattleActorAnimationControllerWrap
{
	public AnimationSysytem_BattleActorAnimationControllerWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed as-is by GetClassType, so Lua receives the same Type object on every
	/// call.
	/// </summary>
	private static Type classType = typeof(AnimationSysytem.BattleActorAnimationController);

	/// <summary>
	/// Each Lua-side name in the tables below is bound to one static callback in this class.
	/// Renaming a string here changes the script API without touching the C# controller.
	/// </summary>
	public static void Register(IntPtr L)
	{
        // "New" is the Lua-side constructor and maps to the creator callback rather than to a
        // controller method.
        LuaMethod[] funcs = new LuaMethod[]
		{
			new LuaMethod("AddState", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.AddState)),
			new LuaMethod("Reset", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.Reset)),
			new LuaMethod("IsPlayingAnimation", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.IsPlayingAnimation)),
			new LuaMethod("InitAnimation", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.InitAnimation)),
			new LuaMethod("PlayAnimation", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.PlayAnimation)),
			new LuaMethod("Update", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.Update)),
			new LuaMethod("New", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap._CreateAnimationSysytem_BattleActorAnimationController)),
			new LuaMethod("GetClassType", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.GetClassType))
		};
        // Every field needs both a getter and a setter, because Lua reads and assignments on these
        // names are routed to the pair registered here.
        LuaField[] fields = new LuaField[]
		{
			new LuaField("animation", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.get_animation), new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.set_animation)),
			new LuaField("paoTaAnimation", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.get_paoTaAnimation), new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.set_paoTaAnimation)),
			new LuaField("currentState", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.get_currentState), new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.set_currentState)),
			new LuaField("currentPlayState", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.get_currentPlayState), new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.set_currentPlayState)),
            new LuaField("allAnimationState", new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.get_allAnimationState), new LuaCSFunction(AnimationSysytem_BattleActorAnimationControllerWrap.set_allAnimationState))
        };

        // The class name string must match the names used in the error messages and
        // GetNetObjectSelf calls below, so error reports point to the right type.
        LuaScriptMgr.RegisterLib(L, "AnimationSysytem.BattleActorAnimationController", typeof(AnimationSysytem.BattleActorAnimationController), funcs, fields, typeof(object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateAnimationSysytem_BattleActorAnimationController(IntPtr L)
    {
        // lua_gettop returns the total number of values on the stack. A constructor call with no
        // arguments therefore yields 0.
        int count = LuaDLL.lua_gettop(L);

        // Only the parameterless form is supported. Any argument, including a stray self from
        // calling New with ':', falls through to the error.
        if (count == 0)
        {
            AnimationSysytem.BattleActorAnimationController obj = new AnimationSysytem.BattleActorAnimationController();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // luaL_error raises a Lua error, so the return after it only satisfies the C# signature.
        LuaDLL.luaL_error(L, "invalid arguments to method: AnimationSysytem.BattleActorAnimationController.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // Returns one value, the System.Type of the controller.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_animation(IntPtr L)
    {
        // The getter's receiver sits at stack index 1. A null result after the cast means no
        // controller object was found there.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        // This check tells two failures apart. A Lua table in slot 1 means the member was looked
        // up on the wrong kind of object, while anything else, typically nil, means the script
        // indexed a missing instance.
        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name animation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index animation on a nil value");
            }
        }

        // Push is used for this Unity component. The state and list getters below use PushObject
        // instead.
        LuaScriptMgr.Push(L, v.animation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_paoTaAnimation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name paoTaAnimation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index paoTaAnimation on a nil value");
            }
        }

        LuaScriptMgr.Push(L, v.paoTaAnimation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_currentState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name currentState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index currentState on a nil value");
            }
        }

        LuaScriptMgr.Push(L, v.currentState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_currentPlayState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name currentPlayState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index currentPlayState on a nil value");
            }
        }

        // PushObject hands the state object to Lua as a wrapped .NET reference, so Lua code reads
        // it through that wrapper.
        LuaScriptMgr.PushObject(L, v.currentPlayState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_allAnimationState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name allAnimationState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index allAnimationState on a nil value");
            }
        }

        // Lua receives the list object itself, not a Lua table built from its elements.
        LuaScriptMgr.PushObject(L, v.allAnimationState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_animation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name animation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index animation on a nil value");
            }
        }

        // The assigned value is taken from index 3 and fetched as a UnityEngine.Animation through
        // GetUnityObject.
        v.animation = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animation));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_paoTaAnimation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name paoTaAnimation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index paoTaAnimation on a nil value");
            }
        }

        v.paoTaAnimation = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animation));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_currentState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name currentState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index currentState on a nil value");
            }
        }

        // The boxed value is first unboxed to int and then converted to the enum. GetNetObject
        // must therefore return a boxed int, or an enum whose underlying type is int, or the
        // unboxing throws InvalidCastException.
        v.currentState = (AnimationSysytem.ActorAnimationType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(AnimationSysytem.ActorAnimationType));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_currentPlayState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name currentPlayState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index currentPlayState on a nil value");
            }
        }

        // Unlike currentState, this value is cast straight to the state type, so it must already
        // be a .NET object of that type.
        v.currentPlayState = (AnimationSysytem.BattleActorAnimationState)LuaScriptMgr.GetNetObject(L, 3, typeof(AnimationSysytem.BattleActorAnimationState));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_allAnimationState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AnimationSysytem.BattleActorAnimationController v = (AnimationSysytem.BattleActorAnimationController)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name allAnimationState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index allAnimationState on a nil value");
            }
        }

        // This assignment replaces the controller's whole list reference with the object fetched
        // from index 3.
        v.allAnimationState = (System.Collections.Generic.List<AnimationSysytem.BattleActorAnimationState>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<AnimationSysytem.BattleActorAnimationState>));
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddState(IntPtr L)
	{
		// Exactly two stack values are required, the controller and the key. Any other count is
		// rejected before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 2);

		// GetNetObjectSelf takes the type name so that a wrong or missing receiver produces an
		// error naming this class.
		AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
		// The Lua number is truncated toward zero by the int cast, so a key of 2.7 reaches
		// AddState as 2.
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		AnimationSysytem.BattleActorAnimationState o = obj.AddState(key);
		// The state returned by AddState goes back to Lua as the method's single result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		// Reset takes only the receiver, so calling it with any extra argument is an error.
		LuaScriptMgr.CheckArgsCount(L, 1);

		AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPlayingAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
        // The key is truncated the same way as in AddState, so 3.9 is checked as 3.
        int key = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsPlayingAnimation(key);
		// Returns one Lua boolean.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int InitAnimation(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);

        AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
        // As a method argument, the Animation is read from index 2, not index 3 as in the property
        // setters.
        UnityEngine.Animation arg0 = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Animation));
        obj.InitAnimation(arg0);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayAnimation(IntPtr L)
	{
		// The overload is chosen only by argument count, never by the Lua type in slot 2. A call
		// ctrl:PlayAnimation(5, wrap) puts ctrl, 5 and wrap on the stack, giving a count of 3.
		int count = LuaDLL.lua_gettop(L);

		// Three values select the int-key overload: receiver, int key and WrapMode. The key is
		// truncated like the other numeric keys.
		if (count == 3)
		{
			AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.WrapMode arg1 = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WrapMode));
			obj.PlayAnimation(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
            AnimationSysytem.ActorAnimationType arg0 = (AnimationSysytem.ActorAnimationType)LuaScriptMgr.GetNetObject(L, 2, typeof(AnimationSysytem.ActorAnimationType));
            UnityEngine.WrapMode arg1 = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WrapMode));
			bool arg2 = (bool)LuaScriptMgr.GetBoolean(L, 4);
			obj.PlayAnimation(arg0,arg1,arg2);
			return 0;
		}

		// Any count other than 3 or 4, such as a call without a WrapMode, ends here with a Lua
		// error.
		LuaDLL.luaL_error(L, "invalid arguments to method: AnimationSysytem.BattleActorAnimationController.PlayAnimation");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		// Update takes only the receiver and forwards a single call to the controller, returning
		// nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);

		AnimationSysytem.BattleActorAnimationController obj = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObjectSelf(L, 1, "AnimationSysytem.BattleActorAnimationController");
		obj.Update();
		return 0;
	}
}
