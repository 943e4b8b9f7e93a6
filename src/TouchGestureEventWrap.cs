/*
 * Exposes TouchGestureEvent to Lua under the name TouchGestureEvent, with TouchEventBase as its
 * registered base, using the same pattern as the finger-based event wrapper. Scripts can build the
 * event from a DiscreteGesture and a touch type, then read its index and object, but cannot change
 * them.
 */
using System;
using LuaInterface;

public class TouchGestureEventWrap
{
	static System.Type classType = typeof(TouchGestureEvent);


	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateTouchGestureEvent),
			new LuaMethod("GetClassType", GetClassType)
		};

		// Setters are null, so both members are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TouchIndex", get_TouchIndex, null),
			new LuaField("TouchObject", get_TouchObject, null ),

			
		};

		LuaScriptMgr.RegisterLib(L, "TouchGestureEvent", typeof(TouchGestureEvent), methods, fields, typeof(TouchEventBase));
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTouchGestureEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New needs exactly two stack values; with any other count it raises an error and returns
		// 0.
		if (count == 2)
		{
			// The first argument must be a DiscreteGesture rather than a FingerEvent, which is the
			// only difference from TouchEvent.New.
			DiscreteGesture arg0 = (DiscreteGesture)LuaScriptMgr.GetNetObject(L, 1, typeof(DiscreteGesture));
			E_TouchType arg1 = (E_TouchType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(E_TouchType));
			TouchGestureEvent obj = new TouchGestureEvent(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TouchGestureEvent.New");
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
		TouchGestureEvent obj = (TouchGestureEvent)o;

		if (obj == null)
		{
			// A table in slot 1 is reported as a missing member, and anything else as indexing a
			// nil value.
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
		TouchGestureEvent obj = (TouchGestureEvent)o;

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
