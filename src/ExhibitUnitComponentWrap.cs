/*
 * Exposes ExhibitUnitComponent to Lua as a library named after the class, with MonoBehaviour as
 * its base type and no fields. Lua scripts can fetch the class type and compare two instances, but
 * calling New raises a Lua error.
 */
using System;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

public class ExhibitUnitComponentWrap
{
	public ExhibitUnitComponentWrap()
	{
	}

	private static Type classType = typeof(ExhibitUnitComponent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] funcs = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(ExhibitUnitComponentWrap._CreateExhibitUnitComponent)),
			new LuaMethod("GetClassType", new LuaCSFunction(ExhibitUnitComponentWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(ExhibitUnitComponentWrap.Lua_Eq))
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "ExhibitUnitComponent", typeof(ExhibitUnitComponent), funcs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateExhibitUnitComponent(IntPtr L)
	{
		// luaL_error raises a Lua error, so the return below is not expected to be reached.
		LuaDLL.luaL_error(L, "ExhibitUnitComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, ExhibitUnitComponentWrap.classType);
		// The return value is the count of results left on the Lua stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts yield null for values that are not Unity objects.
		Object obj = LuaScriptMgr.GetLuaObject(L, 1) as Object;
		Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
		// Unity's overloaded equality applies here, so a destroyed object compares equal to null.
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
