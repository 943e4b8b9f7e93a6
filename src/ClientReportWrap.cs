/*
 * Exposes ClientReport's static reporting calls and a parameterless constructor to Lua scripts
 * through LuaInterface. Register maps Lua names to the static callbacks below and registers them
 * under the library name "ClientReport" with no fields. Each callback reads its arguments from the
 * Lua stack and turns Lua functions into C# delegates. It then calls ClientReport and returns how
 * many values it pushed back.
 */
using LuaInterface;

public class ClientReportWrap
{
	static System.Type classType = typeof(ClientReport);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Report", Report),
			new LuaMethod("SetReportUrl", SetReportUrl),
			new LuaMethod("PostDeviceInfo", PostDeviceInfo),
			new LuaMethod("New", _CreateClientReport),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "ClientReport", typeof(ClientReport), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClientReport(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// ClientReport.New accepts only an empty argument list; passing any argument raises a Lua
		// error instead of building an object.
		if (count == 0)
		{
			ClientReport obj = new ClientReport();			
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ClientReport.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Report(System.IntPtr L)
	{
		// Lua must pass exactly four arguments: report type, string, post callback and completion
		// action.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ClientReport.ReportType arg0 = (ClientReport.ReportType)LuaScriptMgr.GetNetObject(L, 1, typeof(ClientReport.ReportType));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Framework.HttpMessageManager.OnPostCallBack arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// A non-function value in slot 3 is read as an existing .NET delegate object; only a real
		// Lua function gets wrapped below.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
		     arg2 = (Framework.HttpMessageManager.OnPostCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.HttpMessageManager.OnPostCallBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The wrapper captures L and func, so it runs later against this same Lua state. It
			// pushes the one callback argument and makes a protected call with it.
			arg2 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		System.Action arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
		     arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// The completion action takes no arguments, so a plain call is enough.
			arg3 = () =>
			{
				func.Call();
			};
		}

		ClientReport.Report(arg0, arg1, arg2, arg3);
		// Nothing is pushed back, so Lua receives no return values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetReportUrl(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		ClientReport.SetReportUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PostDeviceInfo(System.IntPtr L)
	{
		// Same wrapping pattern as Report, but the two callbacks sit in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.HttpMessageManager.OnPostCallBack arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
		     arg0 = (Framework.HttpMessageManager.OnPostCallBack)LuaScriptMgr.GetNetObject(L, 1, typeof(Framework.HttpMessageManager.OnPostCallBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
		     arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = () =>
			{
				func.Call();
			};
		}

		ClientReport.PostDeviceInfo(arg0, arg1);
		return 0;
	}
}
