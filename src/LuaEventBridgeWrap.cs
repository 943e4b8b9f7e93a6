/*
 * Connects a shared LuaEventBridge to Lua. Lua reads the static Instance field and then calls
 * SendToLuaEvent or SetEventHandler on it. Self is fetched with GetNetObjectSelf, as a .NET object
 * rather than a Unity object. SetEventHandler accepts either an existing delegate or a Lua
 * function, which it wraps in a delegate.
 */
using System;
using LuaInterface;

public class LuaEventBridgeWrap
{
	static Type classType = typeof(LuaEventBridge);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SendToLuaEvent", SendToLuaEvent),
			new LuaMethod("SetEventHandler", SetEventHandler),
			new LuaMethod("New", _CreateLuaEventBridge),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "LuaEventBridge", typeof(LuaEventBridge), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaEventBridge(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LuaEventBridge class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no self is read, and the field has no setter.
		LuaScriptMgr.PushObject(L, LuaEventBridge.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendToLuaEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaEventBridge obj = (LuaEventBridge)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaEventBridge");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// SendToLuaEvent needs three slots: self, a string and a GameObject.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)(object)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.SendToLuaEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEventHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaEventBridge obj = (LuaEventBridge)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaEventBridge");
		LuaEventBridge.OnReceiveEventHandler arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Anything in slot 2 that is not a Lua function is treated as an existing
		// OnReceiveEventHandler delegate.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (LuaEventBridge.OnReceiveEventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(LuaEventBridge.OnReceiveEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);

            // The wrapper keeps func and this call's L. On each call it pushes the string and the
            // GameObject, runs the function in protected mode with two arguments, and resets the
            // stack to the top saved by BeginPCall.
            arg0 = delegate(string param0, UnityEngine.GameObject param1)
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
                return;
            };
		}

		obj.SetEventHandler(arg0);
		return 0;
	}
}
