/*
 * Exposes TouchEvent to Lua as a read-only type named TouchEvent, with TouchEventBase as its
 * registered base. Register must run on a Lua state before scripts call these callbacks. Each
 * callback reads its arguments from the Lua stack and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class TouchEventWrap
{
	/// <summary>
	/// Cached once here and pushed by GetClassType.
	/// </summary>
	static System.Type classType = typeof(TouchEvent);


	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateTouchEvent),
			new LuaMethod("GetClassType", GetClassType)
		};

		// Both fields pass null as the setter, so Lua can read TouchIndex and TouchObject but not
		// assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TouchIndex", get_TouchIndex, null),
			new LuaField("TouchObject", get_TouchObject, null ),

			
		};

		LuaScriptMgr.RegisterLib(L, "TouchEvent", typeof(TouchEvent), methods, fields, typeof(TouchEventBase));
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTouchEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only exactly two arguments are accepted, a FingerEvent and then an E_TouchType; any
		// other count raises a Lua error and pushes nothing.
		if (count == 2)
		{
			FingerEvent arg0 = (FingerEvent)LuaScriptMgr.GetNetObject(L, 1, typeof(FingerEvent));
			// The second argument is read as an int and then converted to E_TouchType.
			E_TouchType arg1 = (E_TouchType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(E_TouchType));
			TouchEvent obj = new TouchEvent(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TouchEvent.New");
			return 0;
		}
	}
	
	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TouchIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchEvent obj = (TouchEvent)o;

		if (obj == null)
		{
			// The error text depends on what sat in slot 1: a table gives the unknown-member
			// message, and any other value gives the nil-value one.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TouchIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index TouchIndex on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TouchIndex);
		return 1;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TouchObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchEvent obj = (TouchEvent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TouchObject");
			else
				LuaDLL.luaL_error(L, "attempt to index TouchObject on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TouchObject);
		return 1;
	}
}
