/*
 * Exposes LuaUtil to Lua scripts. Register installs a "LuaUtil" library with four callable
 * functions and no fields. Each callback reads its arguments from the Lua stack by position, calls
 * LuaUtil, and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class LuaUtilWrap
{
	private static Type classType = typeof(LuaUtil);

	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to a callback, so "New" reaches _CreateLuaUtil.
		LuaMethod[] regs =new LuaMethod[]
		{
			new LuaMethod("SetGameObjectPos",SetGameObjectPos),
			new LuaMethod("SetGameObjectParent",SetGameObjectParent),
			new LuaMethod("New",_CreateLuaUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[] 
		{
		};

		LuaScriptMgr.RegisterLib(L, "LuaUtil", typeof(LuaUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Only a call with no arguments constructs an object; any argument count raises a Lua
		// error instead.
		if(count == 0)
		{
			LuaUtil obj = new LuaUtil();
			LuaScriptMgr.PushObject(L,obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.New");
			return 0;
		}
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the cached typeof(LuaUtil) as one value.
		LuaScriptMgr.Push(L,classType);
		return 1;
	}



	//Lua方法

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectPos(IntPtr L)
	{
		// Four arguments are required: a GameObject at index 1, then three numbers narrowed to
		// float.
		LuaScriptMgr.CheckArgsCount(L,4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L,1,typeof(UnityEngine.GameObject));
		System.Single arg1 = (System.Single)LuaScriptMgr.GetNumber(L,2);
		System.Single arg2 = (System.Single)LuaScriptMgr.GetNumber(L,3);
		System.Single arg3 = (System.Single)LuaScriptMgr.GetNumber(L,4);
		LuaUtil.SetGameObjectPos(arg0,arg1,arg2,arg3);
		// Zero tells Lua nothing was pushed.
		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectParent(IntPtr L)
	{
		// Two arguments are required: the child GameObject, then the parent Transform.
		LuaScriptMgr.CheckArgsCount(L,2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L,1,typeof(UnityEngine.GameObject));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L,2,typeof(UnityEngine.Transform));
		LuaUtil.SetGameObjectParent(arg0,arg1);
		return 0;
	}
}
