/*
 * Exposes BattleUnitActorHudComponent to Lua with two instance methods, SetTargetTransform and
 * EnableUpdate. It also adds New, GetClassType and __eq entries and registers with
 * UnityEngine.MonoBehaviour as the parent type and no fields. Each method callback checks its
 * argument count, reads the instance from slot 1, forwards the remaining slots and returns the
 * number of values it pushed.
 */
using System;
using LuaInterface;

public class BattleUnitActorHudComponentWrap
{
	static Type classType = typeof(BattleUnitActorHudComponent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetTargetTransform", SetTargetTransform),
			new LuaMethod("EnableUpdate", EnableUpdate),
			new LuaMethod("New", _CreateBattleUnitActorHudComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Empty, so no fields of this component are reachable from Lua as properties.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "BattleUnitActorHudComponent", typeof(BattleUnitActorHudComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattleUnitActorHudComponent(IntPtr L)
	{
		// MonoBehaviour components are not created with new in Unity, and this entry reports an
		// error instead of building one.
		LuaDLL.luaL_error(L, "BattleUnitActorHudComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTargetTransform(IntPtr L)
	{
		// Three slots: the instance in slot 1 and two Transforms in slots 2 and 3, passed in that
		// order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleUnitActorHudComponent obj = (BattleUnitActorHudComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorHudComponent");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		obj.SetTargetTransform(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorHudComponent obj = (BattleUnitActorHudComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorHudComponent");
		// GetBoolean reads slot 2 as the flag passed on to EnableUpdate.
		bool arg0 = LuaScriptMgr.GetBoolean(L,2);
		obj.EnableUpdate(arg0);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Values that are not UnityEngine.Object become null, so any two of them compare equal.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's == operator, so a destroyed instance compares equal to null.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
