/*
 * Exposes BattleEggActorComponet to Lua under the same name, registering BattleActorComponent as
 * its parent type and no fields of its own. It has the same six range methods as the building
 * wrapper: each callback resolves the receiver at slot 1, converts an optional number argument and
 * calls the C# method without pushing results. New raises a Lua error, and __eq uses Unity's
 * object equality.
 */
using System;
using LuaInterface;

public class BattleEggActorComponetWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddIdentifyRange", AddIdentifyRange),
			new LuaMethod("RemoveIdentifyRange", RemoveIdentifyRange),
			new LuaMethod("EnterAlertRange", EnterAlertRange),
			new LuaMethod("EnterAttackRange", EnterAttackRange),
			new LuaMethod("ExitAlertRange", ExitAlertRange),
			new LuaMethod("ExitAttackRange", ExitAttackRange),
			new LuaMethod("New", _CreateBattleEggActorComponet),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// This wrapper exposes no fields, so the array stays empty.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "BattleEggActorComponet", typeof(BattleEggActorComponet), regs, fields, typeof(BattleActorComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleEggActorComponet(IntPtr L)
	{
		// There is no Lua constructor: luaL_error raises and control does not come back here.
		LuaDLL.luaL_error(L, "BattleEggActorComponet class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Type pushed by GetClassType, cached so every call pushes the same object.
	/// </summary>
	static Type classType = typeof(BattleEggActorComponet);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddIdentifyRange(IntPtr L)
	{
		// A count of 1 covers only the receiver, so the call takes no other arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleEggActorComponet obj = (BattleEggActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleEggActorComponet");
		obj.AddIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveIdentifyRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleEggActorComponet obj = (BattleEggActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleEggActorComponet");
		obj.RemoveIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterAlertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleEggActorComponet obj = (BattleEggActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleEggActorComponet");
		// The double from Lua is truncated toward zero by the int cast, so 7.8 arrives as 7. Each
		// Enter and Exit callback does the same.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterAlertRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterAttackRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleEggActorComponet obj = (BattleEggActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleEggActorComponet");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterAttackRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitAlertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleEggActorComponet obj = (BattleEggActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleEggActorComponet");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ExitAlertRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitAttackRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleEggActorComponet obj = (BattleEggActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleEggActorComponet");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ExitAttackRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a UnityEngine.Object turns into null through as.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == treats a destroyed object as equal to null, so this can return true for a
		// destroyed object compared with a non-Unity value.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
