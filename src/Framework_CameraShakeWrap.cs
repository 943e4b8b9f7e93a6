/*
 * Exposes the Unity component Framework.CameraShake to Lua. Register builds a table of method
 * callbacks and a table of field getter/setter pairs, then passes both to LuaScriptMgr.RegisterLib
 * under the name "Framework.CameraShake". Every callback takes the Lua state L, reads its receiver
 * from stack index 1 and its arguments from the indexes after it, calls into the component, and
 * returns the count of values it pushed back onto the stack. The class keeps no state of its own
 * apart from the cached Type returned by GetClassType.
 */
using LuaInterface;

public class Framework_CameraShakeWrap
{
	public Framework_CameraShakeWrap()
	{
	}

	/// <summary>
	/// Computed once per process; GetClassType pushes this same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(Framework.CameraShake);

	/// <summary>
	/// Must run against a live Lua state before any script touches Framework.CameraShake. The
	/// strings in regs are the names Lua scripts call, so a script must spell a method exactly as
	/// written here, e.g. ShakePaly.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DefaultPlay", DefaultPlay),
			new LuaMethod("ShakePaly", ShakePaly),
			new LuaMethod("ShakeStop", ShakeStop),
			new LuaMethod("StopAndDestroy", StopAndDestroy),
			new LuaMethod("New", _CreateFramework_CameraShake),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs the name a script indexes with its getter, used for reads, and its
		// setter, used for assignments.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mDirectionDistance", get_mDirectionDistance, set_mDirectionDistance),
			new LuaField("mRotationDistance", get_mRotationDistance, set_mRotationDistance),
			new LuaField("mSpringStrength", get_mSpringStrength, set_mSpringStrength),
			new LuaField("mRotationStrength", get_mRotationStrength, set_mRotationStrength),
			new LuaField("mShakeDecayTimes", get_mShakeDecayTimes, set_mShakeDecayTimes),
			new LuaField("mSpeed", get_mSpeed, set_mSpeed),
			new LuaField("mDecay", get_mDecay, set_mDecay),
		};

		// The last argument names UnityEngine.MonoBehaviour as the base type for the library being
		// registered.
		LuaScriptMgr.RegisterLib(L, "Framework.CameraShake", typeof(Framework.CameraShake), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFramework_CameraShake(System.IntPtr L)
	{
		// New always raises a Lua error. A MonoBehaviour cannot be built with a constructor, so
		// scripts have to reach an instance that already exists on a GameObject.
		LuaDLL.luaL_error(L, "Framework.CameraShake class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Returns 1 because exactly one value, the Type, was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field read: index 1 holds the object being indexed. When it does not resolve to a
	/// CameraShake, the error text depends on the Lua type: a table gets "unknown member name",
	/// anything else gets the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mDirectionDistance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means a plain Lua table was indexed as if it were a wrapped
			// component, so the error is reported as a missing member rather than a nil access.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mDirectionDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mDirectionDistance on a nil value");
			}
		}

		// Pushes the current Vector3 value and reports one result.
		LuaScriptMgr.Push(L, obj.mDirectionDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mRotationDistance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRotationDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRotationDistance on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mRotationDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mSpringStrength(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpringStrength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpringStrength on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mSpringStrength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mRotationStrength(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRotationStrength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRotationStrength on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mRotationStrength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mShakeDecayTimes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mShakeDecayTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mShakeDecayTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mShakeDecayTimes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mDecay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mDecay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mDecay on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDecay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mDirectionDistance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mDirectionDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mDirectionDistance on a nil value");
			}
		}

		// Reads a Vector3 from index 3 and replaces the whole field value. Nothing is pushed, so
		// the setter returns 0.
		obj.mDirectionDistance = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mRotationDistance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRotationDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRotationDistance on a nil value");
			}
		}

		// Same as set_mDirectionDistance, but writes mRotationDistance.
		obj.mRotationDistance = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mSpringStrength(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpringStrength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpringStrength on a nil value");
			}
		}

		// Lua numbers arrive as double and are narrowed to float here, so very precise values lose
		// digits.
		obj.mSpringStrength = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mRotationStrength(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRotationStrength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRotationStrength on a nil value");
			}
		}

		// Same double-to-float narrowing as set_mSpringStrength.
		obj.mRotationStrength = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mShakeDecayTimes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mShakeDecayTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mShakeDecayTimes on a nil value");
			}
		}

		// The cast to int truncates toward zero, so assigning 2.9 from Lua stores 2 and assigning
		// -1.5 stores -1.
		obj.mShakeDecayTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeed on a nil value");
			}
		}

		// Same double-to-float narrowing as the other float setters.
		obj.mSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mDecay(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mDecay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mDecay on a nil value");
			}
		}

		// Same double-to-float narrowing as the other float setters.
		obj.mDecay = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DefaultPlay(System.IntPtr L)
	{
		// Only the receiver is expected. GetUnityObjectSelf resolves index 1 to the component and
		// uses the type name in its error text.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.CameraShake");
		obj.DefaultPlay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShakePaly(System.IntPtr L)
	{
		// Expects nine stack values: the receiver at 1, then eight arguments at indexes 2 to 9,
		// read in order as float, Vector3, float, Vector3, float, float, float and bool.
		LuaScriptMgr.CheckArgsCount(L, 9);
		Framework.CameraShake obj = (Framework.CameraShake)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.CameraShake");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		// Arguments are forwarded in the same order they were read; nothing is pushed back, so the
		// method returns 0.
		obj.ShakePaly(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShakeStop(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes no arguments beyond the receiver, like DefaultPlay and StopAndDestroy.
		Framework.CameraShake obj = (Framework.CameraShake)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.CameraShake");
		obj.ShakeStop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopAndDestroy(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.CameraShake obj = (Framework.CameraShake)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.CameraShake");
		obj.StopAndDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" casts turn any value that is not a UnityEngine.Object into null. The comparison
		// uses Unity's overloaded ==, under which a destroyed object compares equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
