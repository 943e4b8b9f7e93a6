/*
 * Lets Lua scripts log through LogUtil and switch its three static on/off flags. Each log callback
 * checks for exactly one argument and converts it before forwarding it; LogException is the
 * exception and requires a .NET exception object. The flags are static, so their getters and
 * setters never read an instance. New creates a LogUtil only when it is called with no arguments.
 */
using System;
using LuaInterface;

public class LogUtilWrap
{
	static Type classType = typeof(LogUtil);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Log", Log),
			new LuaMethod("LogWarning", LogWarning),
			new LuaMethod("LogError", LogError),
			new LuaMethod("LogException", LogException),
			new LuaMethod("New", _CreateLogUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every flag has both a getter and a setter, so Lua can turn each log level on or off.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("LogOn", get_LogOn, set_LogOn),
			new LuaField("WarningOn", get_WarningOn, set_WarningOn),
			new LuaField("ErrorOn", get_ErrorOn, set_ErrorOn),
		};

		LuaScriptMgr.RegisterLib(L, "LogUtil", typeof(LogUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLogUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LogUtil obj = new LogUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LogUtil.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogOn(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogUtil.LogOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarningOn(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogUtil.WarningOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ErrorOn(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogUtil.ErrorOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LogOn(IntPtr L)
	{
		// Setters read slot 3; slots 1 and 2 hold the table and the key.
		LogUtil.LogOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WarningOn(IntPtr L)
	{
		LogUtil.WarningOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ErrorOn(IntPtr L)
	{
		LogUtil.ErrorOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject converts the single Lua value, whatever its type, to an object before
		// LogUtil receives it.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		LogUtil.Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		LogUtil.LogWarning(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		LogUtil.LogError(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogException(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObject is asked for a System.Exception, so the slot is expected to hold a wrapped
		// .NET exception rather than a Lua string.
		System.Exception arg0 = (System.Exception)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Exception));
		LogUtil.LogException(arg0);
		return 0;
	}
}
