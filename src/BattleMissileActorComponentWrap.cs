/*
 * Exposes BattleMissileActorComponent to Lua. Register binds Lua names to the static callbacks
 * below and passes them to LuaScriptMgr.RegisterLib with MonoBehaviour as the base type. Each
 * callback reads its arguments from the Lua stack, calls the component, pushes any result and
 * returns how many values it pushed.
 */
using System;
using LuaInterface;

public class BattleMissileActorComponentWrap
{
	static Type classType = typeof(BattleMissileActorComponent);

	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetMissileData", SetMissileData),
			new LuaMethod("New", _CreateBattleMissileActorComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "BattleMissileActorComponent", typeof(BattleMissileActorComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattleMissileActorComponent(IntPtr L)
	{
		// Lua cannot construct this component, so calling New only raises a Lua error.
		LuaDLL.luaL_error(L, "BattleMissileActorComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMissileData(IntPtr L)
	{
		// Eleven slots: the component itself in slot 1, then ten arguments. Lua numbers become
		// Int32 by truncation toward zero, so 3.7 arrives as 3 and -3.7 as -3.
		LuaScriptMgr.CheckArgsCount(L, 11);
		BattleMissileActorComponent obj = (BattleMissileActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleMissileActorComponent");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 6);
		System.Int32 arg5 = (System.Int32)LuaScriptMgr.GetNumber(L, 7);
		System.Single arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
		System.Int32 arg7 = (System.Int32)LuaScriptMgr.GetNumber(L, 9);
		System.Action<System.Int32, System.Int32> arg8 = null;
		// If the callback slot holds anything other than a Lua function, it is read as a .NET
		// delegate of the matching type. A Lua function is wrapped in a closure that keeps the
		// state L from this call, pushes its arguments and calls the function in protected mode.
		LuaTypes funcType9 = LuaDLL.lua_type(L, 10);

        if (funcType9 != LuaTypes.LUA_TFUNCTION)
        {
			arg8 = (System.Action<System.Int32, System.Int32>)LuaScriptMgr.GetNetObject(L, 10, typeof(System.Action<System.Int32, System.Int32>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 10);
			arg8 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		System.Action<System.Int32> arg9 = null;
		LuaTypes funcType10 = LuaDLL.lua_type(L, 11);

        if (funcType10 != LuaTypes.LUA_TFUNCTION)
        {
			arg9 = (System.Action<System.Int32>)LuaScriptMgr.GetNetObject(L, 11, typeof(System.Action<System.Int32>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 11);
			arg9 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.SetMissileData(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn values that are not Unity objects into null. The comparison then uses
		// Unity's equality, under which a destroyed object equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
