/*
 * Exposes the UIEventSender component to Lua scripts through the LuaInterface binding layer.
 * Register hands a table of callable methods and a table of field accessors to
 * LuaScriptMgr.RegisterLib. Each entry is a static callback that reads its arguments from the
 * stack of the Lua state L and returns how many results it pushed. Field getters and setters share
 * one guard that raises a Lua error when slot 1 does not map to a UIEventSender, and setters read
 * the new value from slot 3. Delegate setters accept either a .NET delegate or a Lua function, and
 * wrap a Lua function in a closure that calls back into Lua when the event fires.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and one cached Type; nothing here keeps per-instance state, so every
/// call works on whatever object Lua passes in slot 1.
/// </summary>
public class UIEventSenderWrap
{
	/// <summary>
	/// Builds the method and field tables and registers them; the string names here are the keys
	/// Lua code uses, so renaming one breaks every script that refers to it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New and GetClassType are static helpers, __eq supplies the equality metamethod, and the
		// remaining four forward a call to the instance in slot 1.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnPress", OnPress),
			new LuaMethod("OnDragStart", OnDragStart),
			new LuaMethod("SwitchFailSound", SwitchFailSound),
			new LuaMethod("GetSoundID", GetSoundID),
			new LuaMethod("New", _CreateUIEventSender),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a Lua-visible name with a getter and a setter; eventIdPrefix passes
		// null for the setter, so Lua has a getter for it but no setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("eventIdPrefix", get_eventIdPrefix, null),
			new LuaField("eventID", get_eventID, set_eventID),
			new LuaField("ClickEvtRegister", get_ClickEvtRegister, set_ClickEvtRegister),
			new LuaField("PressDownEvtRegister", get_PressDownEvtRegister, set_PressDownEvtRegister),
			new LuaField("PressUpEvtRegister", get_PressUpEvtRegister, set_PressUpEvtRegister),
			new LuaField("LongPressBeginEvtRegister", get_LongPressBeginEvtRegister, set_LongPressBeginEvtRegister),
			new LuaField("LongPressUpEvtRegister", get_LongPressUpEvtRegister, set_LongPressUpEvtRegister),
			new LuaField("onClickEventDelegate", get_onClickEventDelegate, set_onClickEventDelegate),
			new LuaField("onPressEventPress", get_onPressEventPress, set_onPressEventPress),
			new LuaField("onLongPressBeginDelegate", get_onLongPressBeginDelegate, set_onLongPressBeginDelegate),
			new LuaField("onLongPressUpDelegate", get_onLongPressUpDelegate, set_onLongPressUpDelegate),
			new LuaField("NormalSoundID", get_NormalSoundID, set_NormalSoundID),
			new LuaField("FailSoundID", get_FailSoundID, set_FailSoundID),
		};

		// Registers both tables under the name UIEventSender with typeof(UIEventSender) as the
		// bound type and MonoBehaviour as its parent type.
		LuaScriptMgr.RegisterLib(L, "UIEventSender", typeof(UIEventSender), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Created once when the class is initialised, so GetClassType pushes the same Type object on
	/// every call.
	/// </summary>
	static Type classType = typeof(UIEventSender);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIEventSender(IntPtr L)
	{
		// Lua cannot create an instance through New; the call always ends in a Lua error and
		// pushes no result.
		LuaDLL.luaL_error(L, "UIEventSender class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eventIdPrefix(IntPtr L)
	{
		// Pushes a fixed literal instead of reading an instance, so it ignores slot 1 and needs no
		// guard like the other getters.
		LuaScriptMgr.Push(L, "UI_EVENT_");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eventID(IntPtr L)
	{
		// Slot 1 holds the value being indexed; GetLuaObject maps it back to its .NET object, and
		// the explicit cast throws InvalidCastException if that object is some other non-null
		// type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			// The error text separates two cases: a plain Lua table is reported as an unknown
			// member, anything else, such as nil, as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eventID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eventID on a nil value");
			}
		}

		// Pushes the current eventID string as the single result, hence the return value of 1.
		LuaScriptMgr.Push(L, obj.eventID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClickEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClickEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClickEvtRegister on a nil value");
			}
		}

		// The same guard and push pattern as get_eventID, here returning the ClickEvtRegister
		// flag; the next four getters differ only in the field they read.
		LuaScriptMgr.Push(L, obj.ClickEvtRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PressDownEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PressDownEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PressDownEvtRegister on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PressDownEvtRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PressUpEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PressUpEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PressUpEvtRegister on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PressUpEvtRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LongPressBeginEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LongPressBeginEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LongPressBeginEvtRegister on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LongPressBeginEvtRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LongPressUpEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LongPressUpEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LongPressUpEvtRegister on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LongPressUpEvtRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onClickEventDelegate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClickEventDelegate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClickEventDelegate on a nil value");
			}
		}

		// The cast to Delegate selects the Push overload for delegates; when no handler is
		// assigned the field is null and that null is what gets pushed.
		LuaScriptMgr.Push(L, (Delegate)obj.onClickEventDelegate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onPressEventPress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onPressEventPress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onPressEventPress on a nil value");
			}
		}

		LuaScriptMgr.Push(L, (Delegate)obj.onPressEventPress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onLongPressBeginDelegate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onLongPressBeginDelegate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLongPressBeginDelegate on a nil value");
			}
		}

		LuaScriptMgr.Push(L, (Delegate)obj.onLongPressBeginDelegate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onLongPressUpDelegate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onLongPressUpDelegate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLongPressUpDelegate on a nil value");
			}
		}

		LuaScriptMgr.Push(L, (Delegate)obj.onLongPressUpDelegate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NormalSoundID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NormalSoundID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NormalSoundID on a nil value");
			}
		}

		// Pushes the stored int sound identifier; FailSoundID below follows the same path.
		LuaScriptMgr.Push(L, obj.NormalSoundID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FailSoundID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FailSoundID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FailSoundID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FailSoundID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eventID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eventID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eventID on a nil value");
			}
		}

		// Setters read the assigned value from slot 3 with the object still in slot 1; slot 2 is
		// never read. GetString converts that value to the new eventID.
		obj.eventID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClickEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClickEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClickEvtRegister on a nil value");
			}
		}

		// GetBoolean converts slot 3 to the new flag; the other three register setters below do
		// the same for their own fields.
		obj.ClickEvtRegister = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PressDownEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PressDownEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PressDownEvtRegister on a nil value");
			}
		}

		obj.PressDownEvtRegister = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PressUpEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PressUpEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PressUpEvtRegister on a nil value");
			}
		}

		obj.PressUpEvtRegister = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LongPressBeginEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LongPressBeginEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LongPressBeginEvtRegister on a nil value");
			}
		}

		obj.LongPressBeginEvtRegister = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LongPressUpEvtRegister(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LongPressUpEvtRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LongPressUpEvtRegister on a nil value");
			}
		}

		obj.LongPressUpEvtRegister = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onClickEventDelegate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClickEventDelegate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClickEventDelegate on a nil value");
			}
		}

		// The Lua type of the assigned value decides whether it is treated as a ready .NET
		// delegate or as a Lua function to wrap.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a Lua function goes through GetNetObject and is then cast to
			// EventSenderClickEvt, so it has to resolve to that delegate type or to null.
			obj.onClickEventDelegate = (UIEventSender.EventSenderClickEvt)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventSender.EventSenderClickEvt));
		}
		else
		{
			// The Lua function is held as a LuaFunction reference that the closure below captures,
			// so it outlives this setter call.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure also captures L from this setter call, so every later click pushes its
			// arguments onto that same Lua state.
			obj.onClickEventDelegate = (param0) =>
			{
				// BeginPCall returns the stack top to restore; arguments must be pushed after it,
				// and PCall is told how many there are, here 1.
				int top = func.BeginPCall();
				// Casting to UnityEngine.Object picks the Push overload for Unity objects.
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				func.PCall(top, 1);
				// EndPCall with the same top value restores the stack after the call, so repeated
				// events do not leave values on it.
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onPressEventPress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onPressEventPress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onPressEventPress on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.onPressEventPress = (UIEventSender.EventSenderPressEvt)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventSender.EventSenderPressEvt));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Two-argument form: the Unity object is pushed first and param1 second, so PCall
			// receives 2 and the Lua function sees them in that order.
			obj.onPressEventPress = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onLongPressBeginDelegate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onLongPressBeginDelegate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLongPressBeginDelegate on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.onLongPressBeginDelegate = (UIEventSender.EventSenderLongPressBeginEvt)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventSender.EventSenderLongPressBeginEvt));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same one-argument wrapping as the click handler, cast to
			// EventSenderLongPressBeginEvt by the delegate type of the field.
			obj.onLongPressBeginDelegate = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onLongPressUpDelegate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onLongPressUpDelegate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLongPressUpDelegate on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.onLongPressUpDelegate = (UIEventSender.EventSenderLongPressUpEvt)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventSender.EventSenderLongPressUpEvt));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same one-argument wrapping again, for the long-press-release delegate.
			obj.onLongPressUpDelegate = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NormalSoundID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NormalSoundID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NormalSoundID on a nil value");
			}
		}

		// The Lua value is read as a double and the cast truncates toward zero, so 3.9 stores 3
		// and -2.5 stores -2.
		obj.NormalSoundID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FailSoundID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventSender obj = (UIEventSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FailSoundID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FailSoundID on a nil value");
			}
		}

		// Same truncating conversion as NormalSoundID.
		obj.FailSoundID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPress(IntPtr L)
	{
		// Two stack values are expected here: the instance in slot 1 and the boolean press state
		// in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf reads slot 1 as the receiver of the method call, given the class name
		// UIEventSender.
		UIEventSender obj = (UIEventSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEventSender");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnPress(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDragStart(IntPtr L)
	{
		// One stack value means only the instance; OnDragStart takes no parameters and returns
		// nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIEventSender obj = (UIEventSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEventSender");
		obj.OnDragStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchFailSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same single-argument call shape as OnDragStart.
		UIEventSender obj = (UIEventSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEventSender");
		obj.SwitchFailSound();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSoundID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIEventSender obj = (UIEventSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIEventSender");
		// The int returned by the component is pushed as the one result Lua receives.
		int o = obj.GetSoundID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as operator yields null for any value that is not a UnityEngine.Object instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's equality operator, which also treats a destroyed object as
		// equal to null; if neither operand is a Unity object, both sides are null and the result
		// is true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
