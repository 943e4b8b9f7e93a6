/*
 * Exposes MainSceneCameraCtrl to Lua as a library of the same name: Register binds two instance
 * methods, a class-type query, an equality metamethod and a constructor that raises an error, plus
 * three fields. Every callback reads its arguments from the Lua stack of L and returns how many
 * results it pushed. The field getters and setters take the instance from stack index 1 and raise
 * a Lua error when there is none.
 */
using System;
using UnityEngine;
using LuaInterface;

public class MainSceneCameraCtrlWrap
{
	/// <summary>
	/// The System.Type that GetClassType pushes to Lua.
	/// </summary>
	static System.Type classType = typeof(MainSceneCameraCtrl);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ConstrainToMoveArea", ConstrainToMoveArea),
			new LuaMethod("SetEnable", SetEnable),
			new LuaMethod("New", _CreateMainSceneCameraCtrl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// BoundaryName has a null setter, so it is read-only, and it is read from the static
		// member rather than from an instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BoundaryName", get_BoundaryName, null),
			new LuaField("sensitivity", get_sensitivity, set_sensitivity),
			new LuaField("smoothSpeed", get_smoothSpeed, set_smoothSpeed),
		};

		// No wrap exists for LogicComponent, so MonoBehaviour is the base, as for CameraFollow.
		LuaScriptMgr.RegisterLib(L, "MainSceneCameraCtrl", typeof(MainSceneCameraCtrl), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMainSceneCameraCtrl(IntPtr L)
	{
		// Lua code cannot create a camera controller with New; luaL_error raises a Lua error, so
		// the return below is not reached in normal flow.
		LuaDLL.luaL_error(L, "MainSceneCameraCtrl class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BoundaryName(IntPtr L)
	{
		LuaScriptMgr.Push(L, MainSceneCameraCtrl.BoundaryName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sensitivity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MainSceneCameraCtrl obj = (MainSceneCameraCtrl)o;

		// When index 1 gives no object, the message depends on its Lua type: a table gets the
		// unknown-member message, any other value the nil-value one.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sensitivity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sensitivity on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sensitivity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_smoothSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MainSceneCameraCtrl obj = (MainSceneCameraCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name smoothSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index smoothSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.smoothSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sensitivity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MainSceneCameraCtrl obj = (MainSceneCameraCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sensitivity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sensitivity on a nil value");
			}
		}

		// For an assignment the stack holds object, key and value, so index 3 is the new value;
		// the Lua number, a double, is narrowed to float.
		obj.sensitivity = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_smoothSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MainSceneCameraCtrl obj = (MainSceneCameraCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name smoothSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index smoothSpeed on a nil value");
			}
		}

		obj.smoothSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstrainToMoveArea(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// CheckArgsCount expects two arguments, self and the position; GetUnityObjectSelf takes
		// self from index 1 by its class name.
		MainSceneCameraCtrl obj = (MainSceneCameraCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MainSceneCameraCtrl");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = obj.ConstrainToMoveArea(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MainSceneCameraCtrl obj = (MainSceneCameraCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MainSceneCameraCtrl");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetEnable(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object equality, so two references to the same component compare equal,
		// and a non-Unity value on either side becomes null through the as cast.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
