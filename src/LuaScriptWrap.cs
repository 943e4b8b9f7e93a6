/*
 * Exposes three game types to Lua scripts through LuaInterface. Each wrapper class's Register
 * builds two tables, one of named method callbacks and one of named field getter/setter pairs, and
 * passes them to LuaScriptMgr.RegisterLib under the type's full name. Lua later calls these static
 * callbacks with a raw state pointer. Each callback reads its arguments from numbered stack slots,
 * calls the real member, pushes any result and returns how many values it pushed. Instance-field
 * accessors find their target object in slot 1 first, while static-field accessors read or write
 * the class directly and never look at slot 1.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds CGameApp with UnityEngine.MonoBehaviour as the registered base type, which is why its
/// instance methods fetch self with the Unity-object helpers rather than the plain .NET-object
/// ones.
/// </summary>
public class ZenroZa_Game_CGameAppWrap
{
	public ZenroZa_Game_CGameAppWrap()
	{

	}

	/// <summary>
	/// Cached once per class and handed back unchanged by GetClassType, so Lua code can obtain the
	/// real System.Type for reflection-style calls.
	/// </summary>
	static Type classType = typeof(ZenroZa.Game.CGameApp);

	/// <summary>
	/// The names in these arrays are the exact keys Lua code uses, so renaming an entry breaks
	/// scripts even when the C# member keeps its name. Each LuaField pairs one getter with one
	/// setter callback.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs =
		{
			new LuaMethod("GetApp", GetApp),
			new LuaMethod("GetPlatform", GetPlatform),
			new LuaMethod("SetDevicePropertyLevel", SetDevicePropertyLevel),
			new LuaMethod("SetDefaultModuleAvatar", SetDefaultModuleAvatar),
			new LuaMethod("New", _CreateZenroZa_Game_CGameApp),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields =
		{
			new LuaField("nFps", get_nFps, set_nFps),
			new LuaField("mMemory", get_mMemory, set_mMemory),
			new LuaField("scriptLua", get_scriptLua, set_scriptLua),
			new LuaField("isOpenTestLogin", get_isOpenTestLogin, set_isOpenTestLogin),
			new LuaField("STR_CLIENT_VERSION", get_STR_CLIENT_VERSION, set_STR_CLIENT_VERSION),
			new LuaField("newsContent", get_newsContent, set_newsContent),
			new LuaField("DeviceLevel", get_DeviceLevel, set_DeviceLevel),
			new LuaField("gameDebug", get_gameDebug, set_gameDebug),
			new LuaField("isOpenDebug", get_isOpenDebug, set_isOpenDebug),
			new LuaField("isOpenLog", get_isOpenLog, set_isOpenLog),
			new LuaField("GameScene", get_GameScene, set_GameScene),
		};

		// Registration uses the dotted full type name and the declared base type, so this call
		// must run on a state before any script refers to ZenroZa.Game.CGameApp.
		LuaScriptMgr.RegisterLib(L, "ZenroZa.Game.CGameApp", typeof(ZenroZa.Game.CGameApp), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// The attribute lets native Lua code call back into this static method on ahead-of-time
	/// compiled Mono targets. Every callback here carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateZenroZa_Game_CGameApp(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the return after it is
		// never reached. In the shown code, a script obtains an instance through GetApp instead of
		// New.
		LuaDLL.luaL_error(L, "ZenroZa.Game.CGameApp class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nFps(IntPtr L)
	{
		// Slot 1 holds the object being indexed. If it is missing or maps to no C# object, the
		// lookup yields null and the branch below reports the problem in Lua terms rather than
		// letting a C# exception escape.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			// Two different messages are used. If slot 1 is a Lua table, a plain table is being
			// indexed for a name it lacks. Any other type, such as nil, is reported as indexing a
			// nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name nFps");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index nFps on a nil value");
			}
		}

		// This line is reached only with a non-null obj, because both error branches above unwind
		// out of the function. Returning 1 tells Lua that one result was pushed.
		LuaScriptMgr.Push(L, obj.nFps);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mMemory(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mMemory");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mMemory on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mMemory);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scriptLua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scriptLua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scriptLua on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.scriptLua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOpenTestLogin(IntPtr L)
	{
		// isOpenTestLogin is static, so no instance is looked up. Its getter works even when slot
		// 1 holds nil or a table.
		LuaScriptMgr.Push(L, ZenroZa.Game.CGameApp.isOpenTestLogin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_STR_CLIENT_VERSION(IntPtr L)
	{
		LuaScriptMgr.Push(L, ZenroZa.Game.CGameApp.STR_CLIENT_VERSION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_newsContent(IntPtr L)
	{
		LuaScriptMgr.Push(L, ZenroZa.Game.CGameApp.newsContent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DeviceLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameDebug(IntPtr L)
	{
		LuaScriptMgr.Push(L, ZenroZa.Game.CGameApp.gameDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOpenDebug(IntPtr L)
	{
		LuaScriptMgr.Push(L, ZenroZa.Game.CGameApp.isOpenDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOpenLog(IntPtr L)
	{
		LuaScriptMgr.Push(L, ZenroZa.Game.CGameApp.isOpenLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GameScene");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GameScene on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.GameScene);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nFps(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name nFps");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index nFps on a nil value");
			}
		}

		// The new value is taken from slot 3, after the indexed object and the field name. Lua
		// numbers arrive as double and the cast truncates toward zero, so assigning 29.9 stores 29
		// and -1.5 stores -1. Returning 0 means nothing is pushed back.
		obj.nFps = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mMemory(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mMemory");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mMemory on a nil value");
			}
		}

		obj.mMemory = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scriptLua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scriptLua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scriptLua on a nil value");
			}
		}

		// Slot 3 is converted with the .NET-object lookup for LuaScriptMgr and then cast, so the
		// stored value is whatever C# object the script passed in that slot.
		obj.scriptLua = (LuaScriptMgr)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaScriptMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOpenTestLogin(IntPtr L)
	{
		ZenroZa.Game.CGameApp.isOpenTestLogin = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_STR_CLIENT_VERSION(IntPtr L)
	{
		// Static string field written straight from slot 3. No instance check runs, matching the
		// static getter above.
		ZenroZa.Game.CGameApp.STR_CLIENT_VERSION = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_newsContent(IntPtr L)
	{
		ZenroZa.Game.CGameApp.newsContent = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeviceLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceLevel on a nil value");
			}
		}

		// The boxed value from slot 3 is first unboxed as int and then converted to the enum. A
		// script assigning the number 2 therefore stores DevicePropertyLevel with underlying value
		// 2.
		obj.DeviceLevel = (DevicePropertyLevel)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(DevicePropertyLevel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gameDebug(IntPtr L)
	{
		// gameDebug is a Unity component, so it goes through the Unity-object helper instead of
		// GetNetObject.
		ZenroZa.Game.CGameApp.gameDebug = (GameConsole)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameConsole));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOpenDebug(IntPtr L)
	{
		ZenroZa.Game.CGameApp.isOpenDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOpenLog(IntPtr L)
	{
		ZenroZa.Game.CGameApp.isOpenLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GameScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GameScene");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GameScene on a nil value");
			}
		}

		obj.GameScene = (ZenroZa.Game.SceneManager)LuaScriptMgr.GetNetObject(L, 3, typeof(ZenroZa.Game.SceneManager));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetApp(IntPtr L)
	{
		// GetApp takes no arguments, so it must be called with a dot (CGameApp.GetApp()). A colon
		// call would put a self value on the stack and fail the count check of 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		ZenroZa.Game.CGameApp o = ZenroZa.Game.CGameApp.GetApp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Here self is expected in slot 1, so scripts call this with a colon, app:GetPlatform(),
		// giving exactly one stack slot. The int result is pushed as a Lua number.
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ZenroZa.Game.CGameApp");
		int o = obj.GetPlatform();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDevicePropertyLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ZenroZa.Game.CGameApp");
		// Slot 2 is truncated to int the same way as the field setters, so 1.8 becomes level 1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetDevicePropertyLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDefaultModuleAvatar(IntPtr L)
	{
		// Six slots are self plus five arguments, read in order: string, string, Lua function,
		// string, Lua function. The functions are passed as LuaFunction references so the C# side
		// can invoke them later.
		LuaScriptMgr.CheckArgsCount(L, 6);
		ZenroZa.Game.CGameApp obj = (ZenroZa.Game.CGameApp)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ZenroZa.Game.CGameApp");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		obj.SetDefaultModuleAvatar(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns anything that is not a UnityEngine.Object into null. The comparison
		// below uses Unity's overloaded ==, which also treats a destroyed Unity object as equal to
		// null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}

/// <summary>
/// Binds LuaRaycastHit as a plain .NET object with System.Object as its registered base, so it uses
/// GetNetObject-style helpers and can be built from Lua through New.
/// </summary>
public class ZenroZa_Game_LuaRaycastHitWrap
{
	public ZenroZa_Game_LuaRaycastHitWrap()
	{

	}

	static Type classType = typeof(ZenroZa.Game.LuaRaycastHit);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs =
		{
			new LuaMethod("New", _CreateZenroZa_Game_LuaRaycastHit),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields =
		{
			new LuaField("hit", get_hit, set_hit),
		};

		LuaScriptMgr.RegisterLib(L, "ZenroZa.Game.LuaRaycastHit", typeof(ZenroZa.Game.LuaRaycastHit), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateZenroZa_Game_LuaRaycastHit(IntPtr L)
	{
		// lua_gettop gives the number of arguments. New must be called with a dot and exactly one
		// argument, for example LuaRaycastHit.New(hit), which makes the count 1. A colon call or
		// any other count falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// RaycastHit is a struct, so unboxing copies it. The new wrapper holds its own copy,
			// and later changes to the script's value do not reach it.
			UnityEngine.RaycastHit hit = (UnityEngine.RaycastHit)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.RaycastHit));
			ZenroZa.Game.LuaRaycastHit obj = new ZenroZa.Game.LuaRaycastHit(hit);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ZenroZa.Game.LuaRaycastHit.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.LuaRaycastHit obj = (ZenroZa.Game.LuaRaycastHit)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hit on a nil value");
			}
		}

		// obj.hit is a struct, so the pushed value is a copy. Changing fields on it in Lua leaves
		// obj.hit untouched until set_hit assigns a whole new value.
		LuaScriptMgr.Push(L, obj.hit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.LuaRaycastHit obj = (ZenroZa.Game.LuaRaycastHit)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hit on a nil value");
			}
		}

		// The whole struct is replaced from slot 3. Individual fields of hit cannot be assigned
		// through this wrapper.
		obj.hit = (UnityEngine.RaycastHit)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.RaycastHit));
		return 0;
	}
}

/// <summary>
/// Binds SceneManager as a plain .NET object, so its instance methods fetch self with
/// GetNetObjectSelf, unlike CGameApp's Unity-object lookup.
/// </summary>
public class ZenroZa_Game_SceneManagerWrap
{
	public ZenroZa_Game_SceneManagerWrap()
	{

	}

	static Type classType = typeof(ZenroZa.Game.SceneManager);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs =
		{
			new LuaMethod("Update", Update),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("OnLoadedScene", OnLoadedScene),
			new LuaMethod("New", _CreateZenroZa_Game_SceneManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields =
		{
			new LuaField("DELAY_FRAME", get_DELAY_FRAME, null),
			new LuaField("NeedLoadCount", get_NeedLoadCount, set_NeedLoadCount),
		};

		LuaScriptMgr.RegisterLib(L, "ZenroZa.Game.SceneManager", typeof(ZenroZa.Game.SceneManager), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateZenroZa_Game_SceneManager(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The single argument must resolve to a CGameApp through the Unity-object helper. A
			// script would write SceneManager.New(app), where app comes from CGameApp.GetApp().
			ZenroZa.Game.CGameApp arg0 = (ZenroZa.Game.CGameApp)LuaScriptMgr.GetUnityObject(L, 1, typeof(ZenroZa.Game.CGameApp));
			ZenroZa.Game.SceneManager obj = new ZenroZa.Game.SceneManager(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ZenroZa.Game.SceneManager.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DELAY_FRAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, ZenroZa.Game.SceneManager.DELAY_FRAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedLoadCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SceneManager obj = (ZenroZa.Game.SceneManager)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedLoadCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedLoadCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NeedLoadCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedLoadCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SceneManager obj = (ZenroZa.Game.SceneManager)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedLoadCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedLoadCount on a nil value");
			}
		}

		obj.NeedLoadCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ZenroZa.Game.SceneManager obj = (ZenroZa.Game.SceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "ZenroZa.Game.SceneManager");
		// Slot 2 becomes the float passed to Update. Lua's double is narrowed to float, so very
		// precise values lose digits.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		// The two overloads are told apart only by argument count, self included.
		// sm:LoadScene("name") gives 2 and calls the one-argument overload. sm:LoadScene("name",
		// fn) gives 3 and also passes the callback. Any other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			ZenroZa.Game.SceneManager obj = (ZenroZa.Game.SceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "ZenroZa.Game.SceneManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.LoadScene(arg0);
			return 0;
		}
		else if (count == 3)
		{
			ZenroZa.Game.SceneManager obj = (ZenroZa.Game.SceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "ZenroZa.Game.SceneManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
			obj.LoadScene(arg0,arg1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ZenroZa.Game.SceneManager.LoadScene");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoadedScene(IntPtr L)
	{
		// Four slots are self, an arbitrary value from slot 2 (read with GetVarObject, so any Lua
		// type is accepted), a string, and a Lua table read as an object array.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ZenroZa.Game.SceneManager obj = (ZenroZa.Game.SceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "ZenroZa.Game.SceneManager");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		object[] arg2 = LuaScriptMgr.GetArrayObject<object>(L, 4);
		obj.OnLoadedScene(arg0,arg1,arg2);
		return 0;
	}
}
