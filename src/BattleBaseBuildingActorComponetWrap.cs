/*
 * Exposes BattleBaseBuildingActorComponet to Lua under the same name, passing BattleActorComponent
 * to RegisterLib as its parent type and adding no fields of its own. Each method callback takes
 * the instance from stack index 1, forwards any integer argument to the matching C# method and
 * returns no results. New only raises an error, and __eq compares two Unity objects.
 */
using System;
using LuaInterface;

public class BattleBaseBuildingActorComponetWrap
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
			new LuaMethod("New", _CreateBattleBaseBuildingActorComponet),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// This array is empty because the wrapper exposes no fields of its own.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "BattleBaseBuildingActorComponet", typeof(BattleBaseBuildingActorComponet), regs, fields, typeof(BattleActorComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleBaseBuildingActorComponet(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so New from Lua always
		// fails.
		LuaDLL.luaL_error(L, "BattleBaseBuildingActorComponet class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The cached Type that GetClassType pushes.
	/// </summary>
	static Type classType = typeof(BattleBaseBuildingActorComponet);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddIdentifyRange(IntPtr L)
	{
		// Only the receiver is expected, so Lua calls this as obj:AddIdentifyRange() with no
		// further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleBaseBuildingActorComponet obj = (BattleBaseBuildingActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleBaseBuildingActorComponet");
		obj.AddIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveIdentifyRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleBaseBuildingActorComponet obj = (BattleBaseBuildingActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleBaseBuildingActorComponet");
		obj.RemoveIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterAlertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleBaseBuildingActorComponet obj = (BattleBaseBuildingActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleBaseBuildingActorComponet");
		// The Lua number is cast from double to int, which truncates toward zero: 3.9 becomes 3
		// and -1.5 becomes -1, so fractional values never reach the component. The other three
		// range callbacks convert their argument the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterAlertRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterAttackRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleBaseBuildingActorComponet obj = (BattleBaseBuildingActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleBaseBuildingActorComponet");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterAttackRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitAlertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleBaseBuildingActorComponet obj = (BattleBaseBuildingActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleBaseBuildingActorComponet");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ExitAlertRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitAttackRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleBaseBuildingActorComponet obj = (BattleBaseBuildingActorComponet)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleBaseBuildingActorComponet");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ExitAttackRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are cast with as, so a value that is not a UnityEngine.Object becomes
		// null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == applies, so a destroyed component compares equal to null, and two
		// non-Unity operands compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
