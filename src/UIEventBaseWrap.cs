/*
 * Registers UIEventBase with the Lua runtime as the library "UIEventBase", based on MonoBehaviour,
 * with New, GetClassType, __eq and a read-write UserState field. Each callback reads its arguments
 * from the Lua stack at L and returns the number of values it pushed. New always raises a Lua
 * error. The UserState accessors raise one when argument 1 resolves to null, with one message for
 * a table and another for any other value.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Exposes UIEventBase, the base of the event relays, and its UserState.
/// </summary>
public class UIEventBaseWrap
{
	private static Type classType = typeof(UIEventBase);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateUIEventBase(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIEventBase class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIEventBase),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("UserState", get_UserState, set_UserState),
		};

		LuaScriptMgr.RegisterLib(L, "UIEventBase", typeof(UIEventBase), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_UserState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventBase obj = (UIEventBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserState on a nil value");
			}
		}

		LuaScriptMgr.PushVarObject(L, obj.UserState);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_UserState(IntPtr L)
	{
		// Argument 1 is the relay. The assigned value is read from slot 3, after the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventBase obj = (UIEventBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserState on a nil value");
			}
		}

		// Any Lua value is kept as it comes: a number as a double, a table as a LuaTable.
		obj.UserState = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == is used here. Two destroyed objects, or two values that are not
		// Objects (the as casts make both null), compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
