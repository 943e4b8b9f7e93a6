/*
 * Exposes TouchEventBase to Lua scripts. Register installs a library table named "TouchEventBase"
 * in the given Lua state, with a constructor, a type query and three read-only fields served by
 * the static callbacks below. Each callback reads its arguments from the Lua stack, converts them
 * through LuaScriptMgr, and then either pushes one result or raises a Lua error. Register must run
 * before scripts use the library.
 */
using LuaInterface;

public class TouchEventBaseWrap
{
	public TouchEventBaseWrap ()
	{
	}

	private static System.Type classType = typeof(TouchEventBase);

	public static void Register (System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod ("New", _CreateTouchEventBase),
			new LuaMethod ("GetClassType", GetClassType),
		};

		// Every field passes null as its setter, so scripts can read these properties but cannot
		// assign them.
		LuaField[] fields = new LuaField[] {
			new LuaField ("TouchType", get_TouchType, null),
			new LuaField ("TouchIndex", get_TouchIndex, null),
			new LuaField ("TouchObject", get_TouchObject, null),
		};

		LuaScriptMgr.RegisterLib (L, "TouchEventBase", typeof(TouchEventBase), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback (typeof(LuaCSFunction))]
	static int _CreateTouchEventBase (System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop (L);

		// Only the one-argument form is accepted; zero arguments, or two or more, raise a Lua
		// error and construct nothing.
		if (count == 1) {
			E_TouchType arg0 = (E_TouchType)LuaScriptMgr.GetNetObject (L, 1, typeof(E_TouchType));
			var obj = new TouchEventBase (arg0);
			LuaScriptMgr.PushObject (L, obj);
			return 1;
		} else {
			return LuaDLL.luaL_error (L, "invalid arguments to method: TouchEventBase.New");
		}
	}

	[MonoPInvokeCallback (typeof(LuaCSFunction))]
	static int GetClassType (System.IntPtr L)
	{
		LuaScriptMgr.Push (L, classType);
		return 1;
	}

	[MonoPInvokeCallback (typeof(LuaCSFunction))]
	static int get_TouchType (System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TouchEventBase obj = (TouchEventBase)o;

		// When no object is found, the Lua type at index 1 picks the message: a table gives an
		// unknown-member error, and any other type gives a nil-index error.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type (L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				return LuaDLL.luaL_error (L, "unknown member name TouchType");
			} else {
				return LuaDLL.luaL_error (L, "attempt to index TouchType on a nil value");
			}
		}

		// The cast to System.Enum makes the compiler pick the Enum overload of Push.
		LuaScriptMgr.Push (L, (System.Enum)obj.TouchType);
		return 1;
	}

	[MonoPInvokeCallback (typeof(LuaCSFunction))]
	static int get_TouchIndex (System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TouchEventBase obj = (TouchEventBase)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type (L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				return LuaDLL.luaL_error (L, "unknown member name TouchIndex");
			} else {
				return LuaDLL.luaL_error (L, "attempt to index TouchIndex on a nil value");
			}
		}

		LuaScriptMgr.Push (L, obj.TouchIndex);
		return 1;
	}

	[MonoPInvokeCallback (typeof(LuaCSFunction))]
	static int get_TouchObject (System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject (L, 1);
		TouchEventBase obj = (TouchEventBase)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type (L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				return LuaDLL.luaL_error (L, "unknown member name TouchObject");
			} else {
				return LuaDLL.luaL_error (L, "attempt to index TouchObject on a nil value");
			}
		}

		// The cast to UnityEngine.Object makes the compiler pick the Unity object overload of
		// Push.
		LuaScriptMgr.Push (L, (UnityEngine.Object)obj.TouchObject);
		return 1;
	}
}
