/*
 * Exposes UIMouseClick to Lua with UIEventBase as its base type, adding a single read-write field,
 * Click, beside the New, GetClassType and __eq entries. The Click setter accepts either a managed
 * EventHandler or a plain Lua function. A Lua function is wrapped in a closure that calls it back
 * with the sender and the event arguments.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UIMouseClickWrap
{
	private static Type classType = typeof(UIMouseClick);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateUIMouseClick(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIMouseClick class does not have a constructor function");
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
		// "New" raises an error, so instances cannot be created from Lua.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIMouseClick),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Click", get_Click, set_Click),
		};

		LuaScriptMgr.RegisterLib(L, "UIMouseClick", typeof(UIMouseClick), regs, fields, typeof(UIEventBase));
	}

	/// <summary>
	/// Pushes the current handler delegate. The slot-1 check reports a table or a nil target as in
	/// the other getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Click(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIMouseClick obj = (UIMouseClick)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Click");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Click on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Click);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Click(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIMouseClick obj = (UIMouseClick)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Click");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Click on a nil value");
			}
		}

		// The Lua type of slot 3 decides how the new value becomes an EventHandler<UIEventArgs>.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // A value that is not a function is converted as a managed EventHandler<UIEventArgs>
			 // object.
			 obj.Click = (System.EventHandler<UIEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.EventHandler<UIEventArgs>));
		}
		else
		{
			// A Lua function is wrapped in a closure. Assigning replaces any earlier handler
			// rather than adding to it.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 obj.Click = (param0, param1) => 
			{
				// Each event pushes the sender and the UIEventArgs, calls the Lua function with 2
				// arguments in protected mode, then restores the stack to the saved top.
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// Equality for Lua ==, compared as UnityEngine.Object with Unity's overloaded operator.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
