/*
 * Exposes Framework.HttpMessageManager, a plain .NET class registered with object as its base, to
 * Lua with New, Post, Update and GetClassType and no fields. New builds an instance. Post chooses
 * among three overloads by the argument count and the runtime types of the arguments, and wraps
 * any Lua functions it receives as C# delegates. Those delegates capture the Lua state from the
 * call so the manager can invoke them later.
 */
using LuaInterface;

public class Framework_HttpMessageManagerWrap
{
	public Framework_HttpMessageManagerWrap()
	{
	}

	private static System.Type classType = typeof(Framework.HttpMessageManager);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Post", Post),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateFramework_HttpMessageManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The type exposes no fields to Lua, so an empty array is registered.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "Framework.HttpMessageManager", typeof(Framework.HttpMessageManager), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFramework_HttpMessageManager(System.IntPtr L)
	{
		// New accepts no arguments at all, so it must be called as
		// Framework.HttpMessageManager.New(). Calling it with colon syntax pushes the class table
		// first, makes count 1, and raises the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Framework.HttpMessageManager obj = new Framework.HttpMessageManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.HttpMessageManager.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Post(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two values means the receiver plus an HttpPostRequest; only the cast in GetNetObject
		// checks the second value's type.
		if (count == 2)
		{
			Framework.HttpMessageManager obj = (Framework.HttpMessageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.HttpMessageManager");
			Framework.HttpPostRequest arg0 = (Framework.HttpPostRequest)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.HttpPostRequest));
			obj.Post(arg0);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Framework.HttpMessageManager), typeof(string), typeof(System.Collections.Generic.Dictionary<string, string>), typeof(Framework.HttpMessageManager.OnPostCallBack), typeof(System.Action)))
		{
			// This branch runs only when CheckTypes accepted argument 3 as a Dictionary<string,
			// string>. Otherwise the LuaTable overload is tried next, so the order of these two
			// checks decides which overload a table argument reaches.
			Framework.HttpMessageManager obj = (Framework.HttpMessageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.HttpMessageManager");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			System.Collections.Generic.Dictionary<string, string> arg1 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetLuaObject(L, 3);
			Framework.HttpMessageManager.OnPostCallBack arg2 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			// A value that is not a Lua function is taken as an existing delegate object and cast
			// directly.
			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (Framework.HttpMessageManager.OnPostCallBack)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// Wraps the Lua function so the manager can call it later: one argument is pushed
				// and the call is made with an argument count of 1, while BeginPCall and EndPCall
				// keep the stack balanced.
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			System.Action arg3 = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (System.Action)LuaScriptMgr.GetLuaObject(L, 5);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				// Wraps the Lua function as a no-argument Action.
				arg3 = () =>
				{
					func.Call();
				};
			}

			obj.Post(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Framework.HttpMessageManager), typeof(string), typeof(LuaInterface.LuaTable), typeof(Framework.HttpMessageManager.OnPostCallBack), typeof(System.Action)))
		{
			Framework.HttpMessageManager obj = (Framework.HttpMessageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.HttpMessageManager");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// Argument 3 is passed to Post as a LuaTable wrapper instead of being converted to a
			// Dictionary.
			LuaInterface.LuaTable arg1 = LuaScriptMgr.ToLuaTable(L, 3);
			Framework.HttpMessageManager.OnPostCallBack arg2 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (Framework.HttpMessageManager.OnPostCallBack)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			System.Action arg3 = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (System.Action)LuaScriptMgr.GetLuaObject(L, 5);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
				arg3 = () =>
				{
					func.Call();
				};
			}

			obj.Post(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Any other argument count, or a set of five arguments that matches neither type list,
			// raises a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.HttpMessageManager.Post");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(System.IntPtr L)
	{
		// Takes only the receiver and forwards the call to the manager's Update.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.HttpMessageManager obj = (Framework.HttpMessageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.HttpMessageManager");
		obj.Update();
		return 0;
	}
}
