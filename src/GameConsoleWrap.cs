/*
 * Exposes the Unity component GameConsole to Lua scripts through LuaInterface. Register builds two
 * tables and passes both to LuaScriptMgr.RegisterLib: one maps Lua method names to static
 * callbacks, and one maps field names to getter/setter pairs. Each callback reads its arguments
 * from the Lua stack L, converts them to C# types, calls the matching GameConsole member and
 * returns how many results it pushed (0 or 1). Field accessors find the instance at stack slot 1,
 * and setters find the new value at slot 3. Method wrappers check the exact argument count before
 * reading anything.
 */
using LuaInterface;

public class GameConsoleWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua on every call, so no new typeof
	/// lookup is made per call.
	/// </summary>
	static System.Type classType = typeof(GameConsole);
	public static void Register(System.IntPtr L)
	{
// Lua names on the left are what scripts call. "New" is routed to a callback that only raises an
// error, and "__eq" installs the equality metamethod used by Lua's == on GameConsole values.
LuaMethod[] regs = new LuaMethod[]
{
new LuaMethod("On_Off", On_Off),
new LuaMethod("InitGameConsole", InitGameConsole),
new LuaMethod("SendGmMessage", SendGmMessage),
new LuaMethod("DrawSector", DrawSector),
new LuaMethod("DrawCircle", DrawCircle),
new LuaMethod("DrawRect", DrawRect),
new LuaMethod("New", _CreateGameConsole),
new LuaMethod("GetClassType", GetClassType),
new LuaMethod("__eq", Lua_Eq),
};

// Each entry pairs one getter with one setter. A Lua read of console.maxLogs runs get_maxLogs, and
// a write such as console.maxLogs = 50 runs set_maxLogs.
LuaField[] fields = new LuaField[]
{
new LuaField("toggleKey", get_toggleKey, set_toggleKey),
new LuaField("shakeToOpen", get_shakeToOpen, set_shakeToOpen),
new LuaField("shakeAcceleration", get_shakeAcceleration, set_shakeAcceleration),
new LuaField("restrictLogCount", get_restrictLogCount, set_restrictLogCount),
new LuaField("printOpen", get_printOpen, set_printOpen),
new LuaField("maxLogs", get_maxLogs, set_maxLogs),
new LuaField("LogGameObject", get_LogGameObject, set_LogGameObject),
new LuaField("textList", get_textList, set_textList),
};

		// Register must run on the state L before any Lua chunk touches GameConsole, because the
		// method and field tables only exist in Lua after this call.
		LuaScriptMgr.RegisterLib(L, "GameConsole", typeof(GameConsole), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameConsole(System.IntPtr L)
	{
		// GameConsole is a MonoBehaviour, so scripts cannot construct it. Calling
		// GameConsole.New() from Lua raises this Lua error instead of returning an instance.
		LuaDLL.luaL_error(L, "GameConsole class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// One result is pushed, which is why the callback returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_toggleKey(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed. When it does not resolve to an object, the Lua
		// type of that slot picks the message: a table gives "unknown member name", and anything
		// else, such as nil, gives the nil-index message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name toggleKey");
			else
				LuaDLL.luaL_error(L, "attempt to index toggleKey on a nil value");
		}

		LuaScriptMgr.Push(L, obj.toggleKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shakeToOpen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name shakeToOpen");
			else
				LuaDLL.luaL_error(L, "attempt to index shakeToOpen on a nil value");
		}

		LuaScriptMgr.Push(L, obj.shakeToOpen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shakeAcceleration(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name shakeAcceleration");
			else
				LuaDLL.luaL_error(L, "attempt to index shakeAcceleration on a nil value");
		}

		LuaScriptMgr.Push(L, obj.shakeAcceleration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_restrictLogCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name restrictLogCount");
			else
				LuaDLL.luaL_error(L, "attempt to index restrictLogCount on a nil value");
		}

		LuaScriptMgr.Push(L, obj.restrictLogCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_printOpen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name printOpen");
			else
				LuaDLL.luaL_error(L, "attempt to index printOpen on a nil value");
		}

		// printOpen is a Dictionary, so it goes through the general PushObject call instead of the
		// typed Push overloads used by the other getters.
		LuaScriptMgr.PushObject(L, obj.printOpen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxLogs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxLogs");
			else
				LuaDLL.luaL_error(L, "attempt to index maxLogs on a nil value");
		}

		LuaScriptMgr.Push(L, obj.maxLogs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogGameObject(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LogGameObject");
			else
				LuaDLL.luaL_error(L, "attempt to index LogGameObject on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LogGameObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textList(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textList");
			else
				LuaDLL.luaL_error(L, "attempt to index textList on a nil value");
		}

		LuaScriptMgr.Push(L, obj.textList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_toggleKey(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name toggleKey");
			else
				LuaDLL.luaL_error(L, "attempt to index toggleKey on a nil value");
		}

		// In a Lua field assignment the stack holds the object, then the key, then the value, so
		// the new value is read from slot 3. It is converted to a KeyCode through GetNetObject.
		obj.toggleKey = (UnityEngine.KeyCode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.KeyCode));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shakeToOpen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name shakeToOpen");
			else
				LuaDLL.luaL_error(L, "attempt to index shakeToOpen on a nil value");
		}

		// The Lua value in slot 3 is read as a boolean.
		obj.shakeToOpen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shakeAcceleration(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name shakeAcceleration");
			else
				LuaDLL.luaL_error(L, "attempt to index shakeAcceleration on a nil value");
		}

		// Lua numbers arrive as double and are narrowed to float here, so very precise values lose
		// digits.
		obj.shakeAcceleration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_restrictLogCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name restrictLogCount");
			else
				LuaDLL.luaL_error(L, "attempt to index restrictLogCount on a nil value");
		}

		// Same boolean read as shakeToOpen, applied to restrictLogCount.
		obj.restrictLogCount = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_printOpen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name printOpen");
			else
				LuaDLL.luaL_error(L, "attempt to index printOpen on a nil value");
		}

		// The whole dictionary reference is replaced with the object from slot 3; existing entries
		// are not merged into it.
		obj.printOpen = (System.Collections.Generic.Dictionary<UnityEngine.LogType, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<UnityEngine.LogType, bool>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxLogs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxLogs");
			else
				LuaDLL.luaL_error(L, "attempt to index maxLogs on a nil value");
		}

		// The (int) cast truncates toward zero, so assigning 2.9 from Lua stores 2 and assigning
		// -1.5 stores -1.
		obj.maxLogs = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LogGameObject(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LogGameObject");
			else
				LuaDLL.luaL_error(L, "attempt to index LogGameObject on a nil value");
		}

		// The value is fetched as a Unity object of type GameObject before it is assigned.
		obj.LogGameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textList(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameConsole obj = (GameConsole)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textList");
			else
				LuaDLL.luaL_error(L, "attempt to index textList on a nil value");
		}

		// As with LogGameObject, the value in slot 3 is read as a Unity object, here of type
		// UITextList.
		obj.textList = (UITextList)LuaScriptMgr.GetUnityObject(L, 3, typeof(UITextList));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int On_Off(System.IntPtr L)
	{
		// The only argument is the instance itself, so Lua must call this with colon syntax,
		// console:On_Off(), which places the object in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameConsole obj = (GameConsole)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameConsole");
		obj.On_Off();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGameConsole(System.IntPtr L)
	{
		// Static entry point: zero arguments are expected, so it is called with dot syntax,
		// GameConsole.InitGameConsole(). Passing any argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameConsole.InitGameConsole();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendGmMessage(System.IntPtr L)
	{
		// The two slots are the instance (self) and the message string; the string is forwarded
		// unchanged.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameConsole obj = (GameConsole)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameConsole");
		string str = LuaScriptMgr.GetLuaString(L, 2);
		obj.SendGmMessage(str);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DrawSector(System.IntPtr L)
	{
		// Six slots are expected: self, two Vector3 values, then three numbers. They are forwarded
		// in that order, so console:DrawSector(a, b, x, y, z) maps a to arg0 and z to arg4.
		LuaScriptMgr.CheckArgsCount(L, 6);
		GameConsole obj = (GameConsole)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameConsole");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		obj.DrawSector(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DrawCircle(System.IntPtr L)
	{
		// Three slots are expected: self, a Vector3 and a number narrowed to float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameConsole obj = (GameConsole)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameConsole");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.DrawCircle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DrawRect(System.IntPtr L)
	{
		// Five slots are expected: self, a Vector3, two numbers and a second Vector3. The Vector3
		// arguments sit at slots 2 and 5, so the order matters when calling from Lua.
		LuaScriptMgr.CheckArgsCount(L, 5);
		GameConsole obj = (GameConsole)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameConsole");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		obj.DrawRect(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts yield null for anything that is not a UnityEngine.Object. The comparison
		// then uses Unity's overloaded == operator, so a destroyed component compares equal to
		// nil. Two non-Unity values both become null and compare as true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		// The boolean result is pushed back as the value of the Lua == expression.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
