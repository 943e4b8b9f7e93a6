/*
 * Exposes HOTween's TweenParms builder to Lua scripts through LuaInterface. Register builds a
 * table of named static callbacks plus one read-only field and hands them to
 * LuaScriptMgr.RegisterLib under the type's full name. Each callback receives the Lua state L and
 * reads the argument count with lua_gettop. It picks an overload by that count and, where counts
 * collide, by CheckTypes, then converts the stack slots and calls the matching TweenParms method.
 * Slot 1 is the TweenParms instance from a colon call, and every builder pushes back whatever the
 * call returns, so Lua can chain calls such as p:Delay(1):Loops(2). Event setters wrap a Lua
 * function in a C# delegate that calls back into the same state L when the tween later fires it.
 */
using System;
using LuaInterface;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;

/// <summary>
/// Holds only static callbacks and one cached Type. Register has to run against a Lua state before
/// scripts can reach any of these callbacks.
/// </summary>
public class Holoville_HOTween_TweenParmsWrap
{
	/// <summary>
	/// Builds the method and field tables and registers them in one call. The strings are the names
	/// Lua scripts use. "New" is bound to the constructor wrapper rather than to a TweenParms
	/// method.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with a callback below. Changing a string changes the
		// script API while the C# method stays as it is.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SpeedBased", SpeedBased),
			new LuaMethod("Ease", Ease),
			new LuaMethod("Delay", Delay),
			new LuaMethod("Pause", Pause),
			new LuaMethod("NewProp", NewProp),
			new LuaMethod("Prop", Prop),
			new LuaMethod("Id", Id),
			new LuaMethod("IntId", IntId),
			new LuaMethod("AutoKill", AutoKill),
			new LuaMethod("UpdateType", UpdateType),
			new LuaMethod("TimeScale", TimeScale),
			new LuaMethod("Loops", Loops),
			new LuaMethod("OnStart", OnStart),
			new LuaMethod("OnUpdate", OnUpdate),
			new LuaMethod("OnPause", OnPause),
			new LuaMethod("OnPlay", OnPlay),
			new LuaMethod("OnRewinded", OnRewinded),
			new LuaMethod("OnStepComplete", OnStepComplete),
			new LuaMethod("OnComplete", OnComplete),
			new LuaMethod("OnPluginOverwritten", OnPluginOverwritten),
			new LuaMethod("New", _CreateHoloville_HOTween_TweenParms),
			new LuaMethod("GetClassType", GetClassType),
		};

		// hasProps gets a getter and a null setter, so Lua can read the value but this wrapper
		// offers no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("hasProps", get_hasProps, null),
		};

		// Passes the Lua-side name, the .NET type, both tables and ABSTweenComponentParms as the
		// base type of the registration.
		LuaScriptMgr.RegisterLib(L, "Holoville.HOTween.TweenParms", typeof(Holoville.HOTween.TweenParms), regs, fields, typeof(Holoville.HOTween.Core.ABSTweenComponentParms));
	}

	/// <summary>
	/// Lua constructor exposed as New. Only the parameterless TweenParms constructor is reachable
	/// from scripts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHoloville_HOTween_TweenParms(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument at all, for example New(5), skips this branch and ends in the Lua error
		// below.
		if (count == 0)
		{
			Holoville.HOTween.TweenParms obj = new Holoville.HOTween.TweenParms();
			LuaScriptMgr.PushObject(L, obj);
			// The return value tells Lua how many results were pushed onto the stack: one here,
			// the new object.
			return 1;
		}

		// luaL_error raises a Lua error with this message for any argument count no branch
		// accepted. The builder methods below end the same way.
		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.New");
		return 0;
	}

	/// <summary>
	/// Set once when the wrapper type is initialised, so GetClassType pushes the same Type object
	/// on every call.
	/// </summary>
	static Type classType = typeof(Holoville.HOTween.TweenParms);

	/// <summary>
	/// Pushes the cached Type as the single result. Any arguments on the stack are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	// get Functions

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasProps(IntPtr L)
	{
		// Getter for hasProps. Slot 1 holds the object being indexed; it is fetched and cast to
		// TweenParms, and a null result takes the error branch below.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Holoville.HOTween.TweenParms target = (Holoville.HOTween.TweenParms)obj;

		// The message depends on the Lua type in slot 1. A table means a plain Lua table was
		// indexed for a member it lacks; anything else is reported as indexing a nil value.
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasProps");
			else
				LuaDLL.luaL_error(L, "attempt to index hasProps on a nil value");
		}

		// Pushes the boolean as the single result.
		LuaScriptMgr.Push(L, target.hasProps);
		return 1;
	}

	/// <summary>
	/// Two shapes. One argument, the instance alone, calls the parameterless SpeedBased. Two
	/// arguments pass slot 2 as the bool desiredIsSpeed. Any other count raises the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpeedBased(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			Holoville.HOTween.TweenParms o = obj.SpeedBased();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			// GetBoolean reads slot 2 as a bool. How non-boolean Lua values convert is decided by
			// LuaScriptMgr.
			bool desiredIsSpeed = LuaScriptMgr.GetBoolean(L, 2);
			Holoville.HOTween.TweenParms o = obj.SpeedBased(desiredIsSpeed);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.SpeedBased");
		return 0;
	}

	/// <summary>
	/// Four overloads are dispatched here: a curve, an ease type alone, an ease type with
	/// overshoot, and an ease type with amplitude and period.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Ease(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The AnimationCurve check is tested before the EaseType check, and both need exactly two
		// arguments. A curve therefore never reaches the enum branch. A two-argument call matching
		// neither type falls through to the error.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(UnityEngine.AnimationCurve)))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			UnityEngine.AnimationCurve easeAnimationCurve = (UnityEngine.AnimationCurve)LuaScriptMgr.GetLuaObject(L, 2);
			Holoville.HOTween.TweenParms o = obj.Ease(easeAnimationCurve);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(Holoville.HOTween.EaseType)))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			// The enum comes off the stack boxed. It is unboxed as int and then cast to EaseType;
			// UpdateType, LoopType and SendMessageOptions are read the same way below.
			Holoville.HOTween.EaseType easeType = (Holoville.HOTween.EaseType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(Holoville.HOTween.EaseType));
			Holoville.HOTween.TweenParms o = obj.Ease(easeType);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Three arguments: an ease type plus a float overshoot. Unlike the two-argument
			// branches, no CheckTypes runs here, so the conversions alone decide what is accepted.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			Holoville.HOTween.EaseType easeType = (Holoville.HOTween.EaseType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(Holoville.HOTween.EaseType));
			// GetNumber returns a Lua number, and the cast narrows it to float before it is passed
			// on.
			float overshoot = (float)LuaScriptMgr.GetNumber(L, 3);
			Holoville.HOTween.TweenParms o = obj.Ease(easeType, overshoot);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// Four arguments: slot 3 is forwarded as overshoot or amplitude and slot 4 as period,
			// both narrowed to float. These slots are not type-checked either.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			Holoville.HOTween.EaseType easeType = (Holoville.HOTween.EaseType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(Holoville.HOTween.EaseType));
			float overshoot_or_amplitude = (float)LuaScriptMgr.GetNumber(L, 3);
			float period = (float)LuaScriptMgr.GetNumber(L, 4);
			Holoville.HOTween.TweenParms o = obj.Ease(easeType, overshoot_or_amplitude, period);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.Ease");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Delay(IntPtr L)
	{
		// Requires exactly two stack values, the instance and the delay. A call such as p:Delay()
		// fails this count check before any slot is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
		// The delay is narrowed from a Lua number to float and forwarded without any range check.
		float delay = (float)LuaScriptMgr.GetNumber(L, 2);
		Holoville.HOTween.TweenParms o = obj.Delay(delay);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SpeedBased. One argument calls Pause(); two pass slot 2 as the bool pause
	/// flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			Holoville.HOTween.TweenParms o = obj.Pause();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			bool pause = LuaScriptMgr.GetBoolean(L, 2);
			Holoville.HOTween.TweenParms o = obj.Pause(pause);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.Pause");
		return 0;
	}

	/// <summary>
	/// Adds a tweened property. Three arguments go to either the plugin overload or the plain-value
	/// overload; four arguments add an isRelative flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewProp(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The plugin test must come first. Any value passes the object test in the next branch, so
		// if the two were swapped, a plugin would be handed to NewProp as an ordinary end value.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(string), typeof(Holoville.HOTween.Plugins.Core.ABSTweenPlugin)))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			string propertyName = LuaScriptMgr.GetString(L, 2);
			Holoville.HOTween.Plugins.Core.ABSTweenPlugin plugin = (Holoville.HOTween.Plugins.Core.ABSTweenPlugin)LuaScriptMgr.GetLuaObject(L, 3);
			Holoville.HOTween.TweenParms o = obj.NewProp(propertyName, plugin);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(string), typeof(object)))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			string propertyName = LuaScriptMgr.GetString(L, 2);
			// GetVarObject converts whatever Lua value sits in slot 3 into a .NET object, so any
			// value that is not a plugin goes through the object overload.
			object value = LuaScriptMgr.GetVarObject(L, 3);
			Holoville.HOTween.TweenParms o = obj.NewProp(propertyName, value);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// Four arguments skip type checks. Slot 2 is read with GetLuaString, slot 3 as a
			// generic value and slot 4 as the isRelative bool.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			string propertyName = LuaScriptMgr.GetLuaString(L, 2);
			object value = LuaScriptMgr.GetVarObject(L, 3);
			bool isRelative = LuaScriptMgr.GetBoolean(L, 4);
			Holoville.HOTween.TweenParms o = obj.NewProp(propertyName, value, isRelative);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.NewProp");
		return 0;
	}

	/// <summary>
	/// Mirrors NewProp, with the same branch order and the same rule that the plugin test comes
	/// before the object test, but forwards to TweenParms.Prop.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Prop(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Plugin before object, for the same reason as in NewProp: the object test would accept a
		// plugin too.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(string), typeof(Holoville.HOTween.Plugins.Core.ABSTweenPlugin)))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			string propertyName = LuaScriptMgr.GetString(L, 2);
			Holoville.HOTween.Plugins.Core.ABSTweenPlugin plugin = (Holoville.HOTween.Plugins.Core.ABSTweenPlugin)LuaScriptMgr.GetLuaObject(L, 3);
			Holoville.HOTween.TweenParms o = obj.Prop(propertyName, plugin);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(string), typeof(object)))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			string propertyName = LuaScriptMgr.GetString(L, 2);
			object value = LuaScriptMgr.GetVarObject(L, 3);
			Holoville.HOTween.TweenParms o = obj.Prop(propertyName, value);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			string propertyName = LuaScriptMgr.GetLuaString(L, 2);
			object value = LuaScriptMgr.GetVarObject(L, 3);
			bool isRelative = LuaScriptMgr.GetBoolean(L, 4);
			Holoville.HOTween.TweenParms o = obj.Prop(propertyName, value, isRelative);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.Prop");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Id(IntPtr L)
	{
		// Exactly two arguments are required. Slot 2 is read with GetLuaString and passed as the
		// string id.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
		string iId = LuaScriptMgr.GetLuaString(L, 2);
		Holoville.HOTween.TweenParms o = obj.Id(iId);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
		// The int cast truncates the Lua number toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
		int iIntId = (int)LuaScriptMgr.GetNumber(L, 2);
		Holoville.HOTween.TweenParms o = obj.IntId(iIntId);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AutoKill(IntPtr L)
	{
		// Exactly two arguments; slot 2 becomes the bool autoKillOnComplete.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
		bool autoKillOnComplete = LuaScriptMgr.GetBoolean(L, 2);
		Holoville.HOTween.TweenParms o = obj.AutoKill(autoKillOnComplete);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
		// Exactly two arguments; the update type is unboxed from the stack as int and cast to the
		// enum.
		Holoville.HOTween.UpdateType updateType = (Holoville.HOTween.UpdateType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(Holoville.HOTween.UpdateType));
		Holoville.HOTween.TweenParms o = obj.UpdateType(updateType);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimeScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
		// Exactly two arguments; the time scale is narrowed to float and passed on without range
		// checks.
		float timeScale = (float)LuaScriptMgr.GetNumber(L, 2);
		Holoville.HOTween.TweenParms o = obj.TimeScale(timeScale);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two arguments set the loop count only. Three also pass a LoopType read from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Loops(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			// The int cast truncates, so 2.9 gives 2 loops. The value is forwarded unchecked,
			// which leaves the meaning of zero or negative counts to TweenParms.
			int loops = (int)LuaScriptMgr.GetNumber(L, 2);
			Holoville.HOTween.TweenParms o = obj.Loops(loops);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			int loops = (int)LuaScriptMgr.GetNumber(L, 2);
			Holoville.HOTween.LoopType loopType = (Holoville.HOTween.LoopType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.LoopType));
			Holoville.HOTween.TweenParms o = obj.Loops(loops, loopType);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.Loops");
		return 0;
	}

	/// <summary>
	/// Event setter pattern shared by all the On* methods. Two arguments select the TweenCallback
	/// overload. Otherwise the call must pass a TweenCallbackWParms check, and the values after it
	/// are forwarded as params.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnStart(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly two arguments always choose the no-parameter callback overload, even if slot 2
		// holds a TweenCallbackWParms delegate.
		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onStart = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			// A value in slot 2 that is not a Lua function is fetched as an existing .NET
			// TweenCallback delegate.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onStart = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				// GetLuaFunction wraps slot 2. The closure below keeps that LuaFunction for as
				// long as the delegate itself is held.
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onStart = () =>
				{
					// Call runs the Lua function with no arguments each time the event fires.
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnStart(onStart);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			// Reached for every count other than two. CheckTypes tests slot 2 against
			// TweenCallbackWParms, and CheckParamsType tests the slots from 3 on as object; if
			// either fails, the error is raised.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onStart = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function is taken as a ready-made TweenCallbackWParms
				// delegate.
				onStart = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The delegate pushes the TweenEvent onto the captured state L and calls the Lua
				// function inside a protected call. BeginPCall returns the stack top, which is
				// then handed to PCall and EndPCall.
				onStart = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					// The second argument of PCall is the argument count: one here, the
					// TweenEvent.
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			// Gathers the trailing values into an object array. With a count of 5 that is slots 3
			// to 5, three values, passed to OnStart as its params.
			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnStart(onStart, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnStart");
		return 0;
	}

	/// <summary>
	/// Same dispatch and callback wrapping as OnStart, forwarding to OnUpdate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUpdate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onUpdate = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onUpdate = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onUpdate = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnUpdate(onUpdate);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onUpdate = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onUpdate = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The TweenEvent is the only argument the Lua function receives each time the
				// update callback fires.
				onUpdate = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnUpdate(onUpdate, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnUpdate");
		return 0;
	}

	/// <summary>
	/// Same dispatch and callback wrapping as OnStart, forwarding to OnPause.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPause(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onPause = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onPause = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onPause = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnPause(onPause);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onPause = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onPause = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onPause = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnPause(onPause, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnPause");
		return 0;
	}

	/// <summary>
	/// Same dispatch and callback wrapping as OnStart, forwarding to OnPlay.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPlay(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onPlay = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onPlay = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onPlay = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnPlay(onPlay);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onPlay = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onPlay = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onPlay = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnPlay(onPlay, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnPlay");
		return 0;
	}

	/// <summary>
	/// Same dispatch and callback wrapping as OnStart, forwarding to OnRewinded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRewinded(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onRewinded = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onRewinded = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onRewinded = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnRewinded(onRewinded);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onRewinded = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onRewinded = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onRewinded = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnRewinded(onRewinded, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnRewinded");
		return 0;
	}

	/// <summary>
	/// Like OnStart, but it adds a SendMessage-style overload that names a GameObject and a method
	/// instead of taking a delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnStepComplete(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onStepComplete = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onStepComplete = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onStepComplete = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnStepComplete(onStepComplete);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5)
		{
			// Any five-argument call lands here, because this branch is tested before the params
			// branch. A callback followed by exactly three params values is therefore read as
			// target, method name, value and options.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			// Slot 2 is fetched as the GameObject that receives the message and slot 3 as the
			// method name. Slot 4 is a generic value, and slot 5 is unboxed as the
			// SendMessageOptions enum.
			UnityEngine.GameObject target = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string methodName = LuaScriptMgr.GetLuaString(L, 3);
			object value = LuaScriptMgr.GetVarObject(L, 4);
			UnityEngine.SendMessageOptions options = (UnityEngine.SendMessageOptions)(int)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.SendMessageOptions));
			Holoville.HOTween.TweenParms o = obj.OnStepComplete(target, methodName, value, options);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			// Reached for counts other than two and five, with the same CheckTypes and
			// CheckParamsType tests as in OnStart.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onStepComplete = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onStepComplete = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onStepComplete = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			// Collects slots 3 up to the top as params. For example, a count of 4 yields two
			// values.
			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnStepComplete(onStepComplete, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnStepComplete");
		return 0;
	}

	/// <summary>
	/// Same three branches and the same order as OnStepComplete, including the five-argument
	/// SendMessage form that is tested before params.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnComplete(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onComplete = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onComplete = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onComplete = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnComplete(onComplete);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5)
		{
			// A five-argument call is read as GameObject, method name, value and
			// SendMessageOptions, as in OnStepComplete.
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			UnityEngine.GameObject target = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string methodName = LuaScriptMgr.GetLuaString(L, 3);
			object value = LuaScriptMgr.GetVarObject(L, 4);
			UnityEngine.SendMessageOptions options = (UnityEngine.SendMessageOptions)(int)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.SendMessageOptions));
			Holoville.HOTween.TweenParms o = obj.OnComplete(target, methodName, value, options);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onComplete = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onComplete = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onComplete = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			// Every value after the callback becomes one element of the params array passed to
			// OnComplete.
			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnComplete(onComplete, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnComplete");
		return 0;
	}

	/// <summary>
	/// Has only the two callback forms, as OnStart does, with no SendMessage branch; five arguments
	/// therefore go through the params check here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPluginOverwritten(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallback onPluginOverwritten = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onPluginOverwritten = (TweenDelegate.TweenCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(TweenDelegate.TweenCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				onPluginOverwritten = () =>
				{
					func.Call();
				};
			}

			Holoville.HOTween.TweenParms o = obj.OnPluginOverwritten(onPluginOverwritten);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.TweenParms), typeof(TweenDelegate.TweenCallbackWParms)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 3, count - 2))
		{
			Holoville.HOTween.TweenParms obj = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObjectSelf(L, 1, "Holoville.HOTween.TweenParms");
			TweenDelegate.TweenCallbackWParms onPluginOverwritten = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				onPluginOverwritten = (TweenDelegate.TweenCallbackWParms)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The TweenEvent is pushed onto the captured state L and passed as the single
				// argument to the Lua function.
				onPluginOverwritten = (Holoville.HOTween.TweenEvent param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			object[] parms = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			Holoville.HOTween.TweenParms o = obj.OnPluginOverwritten(onPluginOverwritten, parms);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.TweenParms.OnPluginOverwritten");
		return 0;
	}
}
