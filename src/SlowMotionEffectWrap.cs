/*
 * Exposes SlowMotionEffect to Lua scripts. Register builds tables of method and property callbacks
 * and hands them to LuaScriptMgr under the name "SlowMotionEffect". Each callback reads its
 * arguments from the Lua stack by position and returns how many values it pushed back. Property
 * accessors find the instance through GetSelf, while methods use GetUnityObjectSelf. Lua callbacks
 * are turned into Action delegates by GetCallback. The Lua constructor entry always raises an
 * error, so scripts reach an instance through the GetInstance property.
 */
using System;
using LuaInterface;

public class SlowMotionEffectWrap
{
	private static Type classType = typeof(SlowMotionEffect);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Play", Play),
			new LuaMethod("DefaultPlay", DefaultPlay),
			new LuaMethod("Stop", Stop),
			new LuaMethod("StopAndReseTimeScale", StopAndReseTimeScale),
			new LuaMethod("New", _CreateSlowMotionEffect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// GetInstance has a null setter, so it is read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mSlowRate", get_mSlowRate, set_mSlowRate),
			new LuaField("mDuration", get_mDuration, set_mDuration),
			new LuaField("mFadeIn", get_mFadeIn, set_mFadeIn),
			new LuaField("mFadeOut", get_mFadeOut, set_mFadeOut),
			new LuaField("GetInstance", get_GetInstance, null),
		};

		// MonoBehaviour is given as the base type, so the Lua class is registered under it.
		LuaScriptMgr.RegisterLib(L, "SlowMotionEffect", typeof(SlowMotionEffect), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSlowMotionEffect(IntPtr L)
	{
		// luaL_error raises a Lua error, so calling SlowMotionEffect.New from Lua fails instead of
		// creating an object.
		LuaDLL.luaL_error(L, "SlowMotionEffect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Resolves the instance in stack slot 1 for property access. If it is not a SlowMotionEffect,
	/// the error text depends on slot 1's type: a table reports an unknown member, and anything
	/// else reports indexing a nil value.
	/// </summary>
	static SlowMotionEffect GetSelf(IntPtr L, string memberName)
	{
		SlowMotionEffect obj = (SlowMotionEffect)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + memberName);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
			}
		}

		return obj;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSlowRate(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mSlowRate");
		LuaScriptMgr.Push(L, obj.mSlowRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mDuration(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mDuration");
		LuaScriptMgr.Push(L, obj.mDuration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mFadeIn(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mFadeIn");
		LuaScriptMgr.Push(L, obj.mFadeIn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mFadeOut(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mFadeOut");
		LuaScriptMgr.Push(L, obj.mFadeOut);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetInstance(IntPtr L)
	{
		// The cast to UnityEngine.Object selects the Push overload for Unity objects.
		LuaScriptMgr.Push(L, (UnityEngine.Object)SlowMotionEffect.GetInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSlowRate(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mSlowRate");
		// The new value is read from slot 3, while slot 1 holds the object. Lua numbers are
		// doubles, so they are narrowed to float here.
		obj.mSlowRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mDuration(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mDuration");
		obj.mDuration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mFadeIn(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mFadeIn");
		obj.mFadeIn = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mFadeOut(IntPtr L)
	{
		SlowMotionEffect obj = GetSelf(L, "mFadeOut");
		obj.mFadeOut = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Converts the value at the given slot into an Action. A non-function value is fetched as a
	/// .NET Action object. A Lua function is wrapped so that each time the Action runs, the
	/// function is called with no arguments.
	/// </summary>
	static Action GetCallback(IntPtr L, int index)
	{
		LuaTypes luaType = LuaDLL.lua_type(L, index);

		if (luaType != LuaTypes.LUA_TFUNCTION)
		{
			return (Action)LuaScriptMgr.GetNetObject(L, index, typeof(Action));
		}

		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, index);
		return () =>
		{
			func.Call();
		};
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		// Expects exactly six arguments: the instance, then slowRate, duration, fadeIn, fadeOut
		// and a callback, in that order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		SlowMotionEffect obj = (SlowMotionEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlowMotionEffect");
		float slowRate = (float)LuaScriptMgr.GetNumber(L, 2);
		float duration = (float)LuaScriptMgr.GetNumber(L, 3);
		float fadeIn = (float)LuaScriptMgr.GetNumber(L, 4);
		float fadeOut = (float)LuaScriptMgr.GetNumber(L, 5);
		Action callback = GetCallback(L, 6);
		obj.Play(slowRate, duration, fadeIn, fadeOut, callback);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DefaultPlay(IntPtr L)
	{
		// Expects the instance followed by a callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SlowMotionEffect obj = (SlowMotionEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlowMotionEffect");
		Action callback = GetCallback(L, 2);
		obj.DefaultPlay(callback);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlowMotionEffect obj = (SlowMotionEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlowMotionEffect");
		obj.Stop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAndReseTimeScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SlowMotionEffect obj = (SlowMotionEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SlowMotionEffect");
		obj.StopAndReseTimeScale();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null through the as cast.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal to
		// null.
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}
}
