/*
 * Exposes the BattleActorDebug component to Lua. Register builds one table of callable methods and
 * one of property accessors, then hands both to LuaScriptMgr.RegisterLib under the global name
 * BattleActorDebug, with TreeViewControl passed as its parent type. Each callback reads its
 * arguments from the Lua stack, with the instance at index 1, forwards them to the C# member and
 * returns how many values it pushed back. All property getters and setters share one guard: a
 * missing instance raises a Lua error whose text depends on whether slot 1 held a table or
 * something else.
 */
using System;
using LuaInterface;

public class BattleActorDebugWrap
{
	public static void Register(IntPtr L)
	{
		// The names on the left are what Lua scripts call. New maps to a function that only raises
		// an error, and __eq replaces Lua's default equality for these objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Start", Start),
			new LuaMethod("OnDrawGizmosSelected", OnDrawGizmosSelected),
			new LuaMethod("UpdateAIData", UpdateAIData),
			new LuaMethod("SetAlertAndAttackRange", SetAlertAndAttackRange),
			new LuaMethod("InitAITree", InitAITree),
			new LuaMethod("RefeshPropertyItem", RefeshPropertyItem),
			new LuaMethod("InitPropertyItem", InitPropertyItem),
			new LuaMethod("Reset", Reset),
			new LuaMethod("New", _CreateBattleActorDebug),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter, and the string is the exact member name scripts
		// must use, so renaming it breaks every script that reads or writes that field.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Owner", get_Owner, set_Owner),
			new LuaField("propertyItem", get_propertyItem, set_propertyItem),
			new LuaField("beavhorItem", get_beavhorItem, set_beavhorItem),
			new LuaField("Parsered", get_Parsered, set_Parsered),
			new LuaField("DebugAI", get_DebugAI, set_DebugAI),
			new LuaField("Auto", get_Auto, set_Auto),
		};

		LuaScriptMgr.RegisterLib(L, "BattleActorDebug", typeof(BattleActorDebug), regs, fields, typeof(TreeViewControl));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleActorDebug(IntPtr L)
	{
		// Lua cannot create instances: luaL_error raises a Lua error and does not return normally,
		// so the return 0 is not reached in practice.
		LuaDLL.luaL_error(L, "BattleActorDebug class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(BattleActorDebug);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns 1 because exactly one value, the Type, is left on the stack for the caller.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Owner(IntPtr L)
	{
		// Lua passes the indexed object at slot 1, and GetLuaObject maps it back to the C# object,
		// if any.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		// A null here means slot 1 held no BattleActorDebug. If slot 1 is a table, the member is
		// reported as unknown; otherwise the script indexed nil. Because luaL_error raises, the
		// dereference below only runs with a real object.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Owner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
			}
		}

		// Owner is pushed with PushVarObject and read back with GetVarObject, whereas the two
		// TreeViewItem fields use PushObject and GetNetObject with an explicit type.
		LuaScriptMgr.PushVarObject(L, obj.Owner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_propertyItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name propertyItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index propertyItem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.propertyItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_beavhorItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name beavhorItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index beavhorItem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.beavhorItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Parsered(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Parsered");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Parsered on a nil value");
			}
		}

		// The three bool fields, Parsered, DebugAI and Auto, all push their value with the same
		// Push call after the same guard.
		LuaScriptMgr.Push(L, obj.Parsered);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebugAI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DebugAI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DebugAI on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DebugAI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Auto(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Auto");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Auto on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Auto);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Owner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Owner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
			}
		}

		// An assignment such as obj.Owner = v arrives through __newindex as (object, key, value),
		// so the new value sits at slot 3 and the setter returns no results.
		obj.Owner = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_propertyItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name propertyItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index propertyItem on a nil value");
			}
		}

		// GetNetObject converts slot 3 with TreeViewItem as the expected type before the cast, and
		// beavhorItem is set the same way.
		obj.propertyItem = (TreeViewItem)LuaScriptMgr.GetNetObject(L, 3, typeof(TreeViewItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_beavhorItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name beavhorItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index beavhorItem on a nil value");
			}
		}

		obj.beavhorItem = (TreeViewItem)LuaScriptMgr.GetNetObject(L, 3, typeof(TreeViewItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Parsered(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Parsered");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Parsered on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a bool, and each of the three flag setters follows this
		// pattern.
		obj.Parsered = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DebugAI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DebugAI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DebugAI on a nil value");
			}
		}

		obj.DebugAI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Auto(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorDebug obj = (BattleActorDebug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Auto");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Auto on a nil value");
			}
		}

		obj.Auto = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		// The count includes the receiver, so 1 means no extra arguments, as in a colon call
		// obj:Start().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf resolves the receiver at slot 1 as a Unity object before the cast to
		// BattleActorDebug.
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		obj.Start();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrawGizmosSelected(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		// Exposing this Unity message lets Lua invoke it directly, like any other method.
		obj.OnDrawGizmosSelected();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateAIData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		obj.UpdateAIData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAlertAndAttackRange(IntPtr L)
	{
		// There are three slots: the receiver, then two numbers. Lua numbers arrive as double and
		// are narrowed to float, so a value like 0.1 becomes the nearest float and loses some
		// precision.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetAlertAndAttackRange(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAITree(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		// Slot 2 is taken as a LuaTable and passed on unchanged, so the layout it must have is
		// decided by BattleActorDebug.InitAITree.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		obj.InitAITree(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefeshPropertyItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		// The TreeViewItem argument is at slot 2 because slot 1 is the receiver.
		TreeViewItem arg0 = (TreeViewItem)LuaScriptMgr.GetNetObject(L, 2, typeof(TreeViewItem));
		obj.RefeshPropertyItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPropertyItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		obj.InitPropertyItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleActorDebug obj = (BattleActorDebug)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorDebug");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// This is the __eq metamethod. Both sides are cast with as, so any value that is not a
		// UnityEngine.Object becomes null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == applies here, so a destroyed object compares equal to null, and
		// two non-Unity values that both became null compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
