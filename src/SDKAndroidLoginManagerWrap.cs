/*
 * Exposes SDKAndroidLoginManager to Lua scripts by registering a library table of static callbacks
 * plus a read-only Instance field, with MonoBehaviour given as its base type. Each callback checks
 * the argument count, reads the receiver from slot 1 as a Unity object, converts the remaining
 * slots to C# values, calls the matching instance method and returns how many results it pushed.
 * Where a parameter is a delegate, a Lua function argument is wrapped in a C# closure that pushes
 * the delegate's arguments and calls back into Lua, while any other value is cast from a wrapped
 * .NET object. Register has to run before scripts can reach the SDKAndroidLoginManager table.
 */
using System;
using LuaInterface;

public class SDKAndroidLoginManagerWrap {
	public static void Register(IntPtr L) {
		// These names are what Lua scripts call; "New" maps to a stub that only raises an error,
		// and "__eq" supplies the equality metamethod for the table's objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DisableScreenLock", DisableScreenLock),
			new LuaMethod("Login", Login),
			new LuaMethod("LoginSuccess", LoginSuccess),
			new LuaMethod("LoginOutCallBack", LoginOutCallBack),
			new LuaMethod("LoginOut", LoginOut),
			new LuaMethod("GetUserInfo", GetUserInfo),
			new LuaMethod("ShowAnnouncementView", ShowAnnouncementView),
			new LuaMethod("ShowUser", ShowUser),
			new LuaMethod("SetSolvelixLog", SetSolvelixLog),
			new LuaMethod("SetSDKLog", SetSDKLog),
			new LuaMethod("SetPayThird", SetPayThird),
			new LuaMethod("GetPurchaseProducts", GetPurchaseProducts),
			new LuaMethod("PayOrderForm", PayOrderForm),
			new LuaMethod("New", _CreateSDKAndroidLoginManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The setter is null, so scripts can read Instance but have no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "SDKAndroidLoginManager", typeof(SDKAndroidLoginManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

    /// <summary>
    /// Cached once so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(SDKAndroidLoginManager);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSDKAndroidLoginManager(IntPtr L) {
		// Scripts get an object only through Instance, so New reports an error instead of building
		// one.
		LuaDLL.luaL_error(L, "SDKAndroidLoginManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L) {
		// Read on each access rather than cached, so scripts see whatever Instance holds at that
		// moment.
		LuaScriptMgr.Push(L, SDKAndroidLoginManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableScreenLock(IntPtr L) {
		// The count includes the receiver, so a method with no parameters expects exactly 1;
		// scripts must call with colon syntax so the object fills slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		obj.DisableScreenLock();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		System.Action<System.Boolean> arg0 = null;
		// Slot 2 may be a Lua function or an already wrapped delegate; checking its type first
		// chooses between building a closure and casting the existing object.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 =
				(System.Boolean param0) =>
			{
				// The boolean is pushed between BeginPCall and PCall, and the count given to PCall
				// (1) must match the number of values pushed.
				var fn = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(fn, 1);
				func.EndPCall(fn);
			}
			;
		}

		obj.Login(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginSuccess(IntPtr L) {
		// Seven slots: the receiver, four strings, then two numbers.
		LuaScriptMgr.CheckArgsCount(L, 7);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		// Lua numbers arrive as doubles and the int cast truncates toward zero, so 3.9 passes as 3
		// and -2.5 as -2.
		System.Int32 arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		System.Int32 arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		obj.LoginSuccess(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginOutCallBack(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		System.Action<System.Boolean> arg0 = null;
		// Same choice as in Login: a Lua function is wrapped in a closure, anything else is cast
		// to Action<bool>.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 =
				(System.Boolean param0) =>
			{
				var fn = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(fn, 1);
				func.EndPCall(fn);
			}
			;
		}

		obj.LoginOutCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginOut(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		obj.LoginOut();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUserInfo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		// The only wrapper here that returns a value; it pushes the string and returns 1 so Lua
		// receives one result.
		System.String o = obj.GetUserInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAnnouncementView(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		obj.ShowAnnouncementView();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowUser(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		obj.ShowUser();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSolvelixLog(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		// The flag is read from slot 2, after the receiver in slot 1.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetSolvelixLog(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSDKLog(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetSDKLog(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPayThird(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetPayThird(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPurchaseProducts(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		// Slot 2 is read as a string array and slot 3 as the completion callback, giving three
		// slots in all with the receiver.
		System.String[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		System.Action<System.Boolean,System.String> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<System.Boolean,System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Boolean,System.String>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 =
				(System.Boolean param0, System.String param1) =>
			{
				var fn = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				// Two values are pushed, boolean then string, matching the delegate's parameter
				// order, so PCall is given 2.
				func.PCall(fn, 2);
				func.EndPCall(fn);
			}
			;
		}

		obj.GetPurchaseProducts(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayOrderForm(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 7);
		SDKAndroidLoginManager obj = (SDKAndroidLoginManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SDKAndroidLoginManager");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.Action arg3 = null;
		// Slots 5, 6 and 7 are each checked on their own, so one callback can be a Lua function
		// while another is a wrapped .NET delegate.
		LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg3 =
				() =>
			{
				// These callbacks take no arguments, so the closure uses func.Call() with no
				// pushes and no BeginPCall/EndPCall bracketing.
				func.Call();
			}
			;
		}

		System.Action arg4 = null;
		LuaTypes funcType6 = LuaDLL.lua_type(L, 6);

		if (funcType6 != LuaTypes.LUA_TFUNCTION)
		{
			 arg4 = (System.Action)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			arg4 =
				() =>
			{
				func.Call();
			}
			;
		}

		System.Action arg5 = null;
		LuaTypes funcType7 = LuaDLL.lua_type(L, 7);

		if (funcType7 != LuaTypes.LUA_TFUNCTION)
		{
			 arg5 = (System.Action)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
			arg5 =
				() =>
			{
				func.Call();
			}
			;
		}

		obj.PayOrderForm(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for values that are not Unity objects, so if neither argument is
		// one, both sides are null and the result is true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as
		// equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
