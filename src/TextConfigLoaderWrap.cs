/*
 * Exposes TextConfigLoader to Lua by registering a library table of C# callbacks. Each callback
 * reads its arguments from the Lua stack by position, with slot 1 as the receiver object. It then
 * calls the matching loader member and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class TextConfigLoaderWrap
{
	public TextConfigLoaderWrap() { }
	/// <summary>
	/// Cached once and pushed by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(TextConfigLoader);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("LoadConfigFile", LoadConfigFile),
		new LuaMethod("AddLoadFileRequest", AddLoadFileRequest),
		new LuaMethod("New", _CreateTextConfigLoader),
		new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		new LuaField("Instance", get_Instance, null),

		};

		LuaScriptMgr.RegisterLib(L, "TextConfigLoader", typeof(TextConfigLoader), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTextConfigLoader(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs; any argument raises a Lua error.
		if (count == 0)
		{
			TextConfigLoader obj = new TextConfigLoader();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: TextConfigLoader.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, TextConfigLoader.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadConfigFile(IntPtr L)
	{
		// Needs exactly self, two strings and a Lua function; returns 0 because nothing is pushed.
		LuaScriptMgr.CheckArgsCount(L, 4);
		TextConfigLoader obj = (TextConfigLoader)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextConfigLoader");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		obj.LoadConfigFile(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddLoadFileRequest(IntPtr L)
	{
		// Needs exactly self, a string and a Lua function.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TextConfigLoader obj = (TextConfigLoader)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextConfigLoader");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.AddLoadFileRequest(arg0, arg1);
		return 0;
	}
}
