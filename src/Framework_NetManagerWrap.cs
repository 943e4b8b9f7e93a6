/*
 * Exposes Framework.NetManager to Lua as the library "Framework.NetManager". Register binds a
 * method table and two read-only fields. Most static methods here are Lua C functions: each reads
 * its arguments from the Lua stack at L, calls the matching NetManager member, pushes any result
 * and returns how many values it pushed. Callback arguments may be .NET delegates or Lua
 * functions, and Lua functions are wrapped in delegates that call back into the same Lua state.
 * Message handlers go through GetHandle, whose two static lists are shared by the register,
 * unregister, add and remove paths, so one Lua function always yields the same delegate.
 */
using LuaInterface;

public class Framework_NetManagerWrap
{
	public Framework_NetManagerWrap()
	{
		
	}

	/// <summary>
	/// Cached Type that GetClassType pushes to Lua.
	/// </summary>
	static System.Type classType = typeof(Framework.NetManager);

	public static void Register(System.IntPtr L)
	{
		// "New" maps to a function that raises a Lua error, so Lua scripts cannot construct a
		// NetManager, and "__eq" makes Lua's == operator call Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
			new LuaMethod("RegisterMsgHandle", RegisterMsgHandle),
			new LuaMethod("UnRegisterMsgHandle", UnRegisterMsgHandle),
			new LuaMethod("SendMsg", SendMsg),
			new LuaMethod("Connect", Connect),
			new LuaMethod("AsyncConnect", AsyncConnect),
			new LuaMethod("ShutDown", ShutDown),
			new LuaMethod("IsConnectServer", IsConnectServer),
			new LuaMethod("GetSocketState", GetSocketState),
			new LuaMethod("SetExceptionHandler", SetExceptionHandler),
			new LuaMethod("SetOnSendMsgCallBack", SetOnSendMsgCallBack),
			new LuaMethod("AddNetMsgObserver", AddNetMsgObserver),
			new LuaMethod("RemoveNetMsgObserver", RemoveNetMsgObserver),
			new LuaMethod("New", _CreateFramework_NetManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Both setters are null, so these fields are read-only from Lua. Instance is read from the
		// class, while HttpMessager is read from the object at stack index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("HttpMessager", get_HttpMessager, null),
		};

		// MonoBehaviour is passed as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "Framework.NetManager", typeof(Framework.NetManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFramework_NetManager(System.IntPtr L)
	{
		// The return below only satisfies the C# signature; the Lua caller receives the error.
		LuaDLL.luaL_error(L, "Framework.NetManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		// Instance is static, so no self argument is read from the stack.
		LuaScriptMgr.Push(L, Framework.NetManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HttpMessager(System.IntPtr L)
	{
		// Index 1 holds the value being indexed. It may be nil, or a Lua table that is not backed
		// by a NetManager, and the two cases get different errors.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.NetManager obj = (Framework.NetManager)o;

		if (obj == null)
		{
			// A table means the member name is unknown on that table. Any other type is reported
			// as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HttpMessager");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HttpMessager on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.HttpMessager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		// The count includes self, so Update takes no other arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterMsgHandle(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		// GetNumber yields a double, and the cast truncates toward zero, so 3.7 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Framework.NetMsgDispatcher.HandleCallBack arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		// A value that is not a Lua function is read as an existing .NET delegate of the handler
		// type. A Lua function gets the delegate that GetHandle made for it.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (Framework.NetMsgDispatcher.HandleCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.NetMsgDispatcher.HandleCallBack));
		}
		else
		{
			arg1 = GetHandle(L, 3);
		}

		obj.RegisterMsgHandle(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Parallel lists: handles[i] is the delegate that forwards to handleFuncs[i]. Nothing here
	/// removes entries, so every Lua function passed through GetHandle stays referenced together
	/// with its delegate.
	/// </summary>
	static System.Collections.Generic.List<LuaFunction> handleFuncs = new System.Collections.Generic.List<LuaFunction>();
	static System.Collections.Generic.List<Framework.NetMsgDispatcher.HandleCallBack> handles = new System.Collections.Generic.List<Framework.NetMsgDispatcher.HandleCallBack>();

	/// <summary>
	/// The one delegate that forwards messages to the Lua function at stackPos, made on its first
	/// use, so that UnRegisterMsgHandle and RemoveNetMsgObserver remove the delegate that was
	/// registered for that function.
	/// </summary>
	static Framework.NetMsgDispatcher.HandleCallBack GetHandle(System.IntPtr L, int stackPos)
	{
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, stackPos);
		int index = handleFuncs.IndexOf(func);
		// A stored match returns the delegate made earlier. Unregistering with the same function
		// therefore passes the delegate that was registered, not a new one that would not match
		// it.
		if (index >= 0)
		{
			return handles[index];
		}
		Framework.NetMsgDispatcher.HandleCallBack handle = (param0) =>
		{
			// top records the stack position. The message object is pushed as the one argument,
			// and EndPCall restores the stack to top after the call.
			int top = func.BeginPCall();
			LuaScriptMgr.PushObject(L, param0);
			func.PCall(top, 1);
			func.EndPCall(top);
		};
		handleFuncs.Add(func);
		handles.Add(handle);
		return handle;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnRegisterMsgHandle(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Framework.NetMsgDispatcher.HandleCallBack arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (Framework.NetMsgDispatcher.HandleCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.NetMsgDispatcher.HandleCallBack));
		}
		else
		{
			arg1 = GetHandle(L, 3);
		}

		obj.UnRegisterMsgHandle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMsg(System.IntPtr L)
	{
		// The overload is chosen by the argument count, including self. Two arguments pass a
		// NetMsg object. Three pass an int and a string buffer. Four add a trailing int.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
			Framework.NetMsg arg0 = (Framework.NetMsg)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.NetMsg));
			obj.SendMsg(arg0);
			return 0;
		}
		else if (count == 3)
		{
			Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
			obj.SendMsg(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.SendMsg(arg0, arg1, arg2);
			return 0;
		}

		// Any other count, for example a call with no message, raises this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: Framework.NetManager.SendMsg");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Connect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The bool result of Connect is pushed back as the single Lua return value.
		bool o = obj.Connect(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AsyncConnect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		Framework.NetManager.ConnectCallBack arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (Framework.NetManager.ConnectCallBack)LuaScriptMgr.GetNetObject(L, 4, typeof(Framework.NetManager.ConnectCallBack));
		}
		else
		{
			// Unlike message handlers, this wrapper is created afresh on every call and is not
			// cached in the static lists.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0) =>
			{
				int top = func.BeginPCall();
				// The single callback argument is pushed with Push, not PushObject, before the Lua
				// function is called with one argument.
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.AsyncConnect(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShutDown(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		obj.ShutDown();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsConnectServer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		bool o = obj.IsConnectServer();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSocketState(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		Framework.StreamTcpSocket.SockState o = obj.GetSocketState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetExceptionHandler(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		// Whatever delegate is built here is handed straight to SetExceptionHandler. No wrapper is
		// kept in the static lists.
		Framework.NetManager.HandleNetExceptionCallBack arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (Framework.NetManager.HandleNetExceptionCallBack)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.NetManager.HandleNetExceptionCallBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The handler's two arguments are pushed in order, and PCall is told there are 2
			// arguments.
			arg0 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.SetExceptionHandler(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnSendMsgCallBack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		System.Action arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The Lua function is called with no arguments, matching System.Action.
			arg0 = () =>
			{
				func.Call();
			};
		}

		obj.SetOnSendMsgCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddNetMsgObserver(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		Framework.NetMsgDispatcher.HandleCallBack arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (Framework.NetMsgDispatcher.HandleCallBack)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.NetMsgDispatcher.HandleCallBack));
		}
		else
		{
			// Shares GetHandle with RegisterMsgHandle, so a Lua function used both as an observer
			// and as a message handler maps to one delegate.
			arg0 = GetHandle(L, 2);
		}

		obj.AddNetMsgObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveNetMsgObserver(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.NetManager obj = (Framework.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.NetManager");
		Framework.NetMsgDispatcher.HandleCallBack arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (Framework.NetMsgDispatcher.HandleCallBack)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.NetMsgDispatcher.HandleCallBack));
		}
		else
		{
			// Going through GetHandle gives back the delegate that AddNetMsgObserver passed for
			// the same Lua function, which is what lets removal match it.
			arg0 = GetHandle(L, 2);
		}

		obj.RemoveNetMsgObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not UnityEngine.Object become null through "as", so two such values
		// compare equal. The comparison uses UnityEngine.Object's == operator rather than a plain
		// reference check.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
