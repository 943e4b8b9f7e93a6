/*
 * Exposes the SimpleLoading component to Lua. Register hands a table of static callbacks to
 * LuaScriptMgr.RegisterLib under the name "SimpleLoading", with MonoBehaviour as its base. Each
 * callback checks the Lua argument count, reads self from stack slot 1 and any further arguments
 * from the slots after it, calls the matching C# method, and returns how many values it pushed
 * back to Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

public class SimpleLoadingWrap
{
	public SimpleLoadingWrap() { }
	/// <summary>
	/// Cached once so GetClassType can push the same Type each call.
	/// </summary>
	private static Type classType = typeof(SimpleLoading);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("GetInstance", GetInstance),
		new LuaMethod("SetData", SetData),
		new LuaMethod("SetText", SetText),
		new LuaMethod("SetProgress", SetProgress),
		new LuaMethod("DestroySimpleLoading", DestroySimpleLoading),
		new LuaMethod("New", _CreateSimpleLoading),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

		// No fields or properties are exposed, only methods.
		LuaField[] fields = new LuaField[]{
	};

		LuaScriptMgr.RegisterLib(L, "SimpleLoading", typeof(SimpleLoading), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSimpleLoading(IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from Lua always fails.
		LuaDLL.luaL_error(L, "SimpleLoading class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		// Takes no arguments, so Lua must call it with dot syntax, not a colon.
		LuaScriptMgr.CheckArgsCount(L, 0);
		SimpleLoading o = SimpleLoading.GetInstance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		// The count includes self: loading:SetData(0.5, "x") passes three values.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SimpleLoading obj = (SimpleLoading)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleLoading");
		// Lua numbers come in as double and are narrowed to float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleLoading obj = (SimpleLoading)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleLoading");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetText(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetProgress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleLoading obj = (SimpleLoading)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleLoading");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetProgress(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroySimpleLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleLoading obj = (SimpleLoading)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleLoading");
		obj.DestroySimpleLoading();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for values that are not UnityEngine.Object.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == is used, so a destroyed object compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
