/*
 * Exposes the SingleSoilderComponent type to Lua scripts. Register collects the callable methods
 * and the property accessors into two tables and hands them to LuaScriptMgr.RegisterLib under the
 * type's full name, with MonoBehaviour given as the base type. Each property getter and setter
 * resolves the instance from stack slot 1, and each setter takes its new value from slot 3. When
 * slot 1 does not resolve to an instance, every accessor raises a Lua error. Creating the
 * component from Lua is refused, the static SetSingleSoilder call is forwarded, and Lua == on two
 * values is decided by UnityEngine.Object equality.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Binds ZenroZa.Game.SingleSoilderComponent to Lua; every callback reads its arguments from the
/// Lua stack and returns how many values it pushed back.
/// </summary>
public class ZenroZa_Game_SingleSoilderComponentWrap
{
	public static void Register(IntPtr L)
	{
		// The string on the left is the key Lua code uses. "New" maps to a callback that only
		// raises an error, and "__eq" is the metamethod Lua consults for ==.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetSingleSoilder", SetSingleSoilder),
			new LuaMethod("New", _CreateZenroZa_Game_SingleSoilderComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter, so reading or assigning the named property from
		// Lua runs the matching callback below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TargetPos", get_TargetPos, set_TargetPos),
			new LuaField("Status", get_Status, set_Status),
			new LuaField("CardID", get_CardID, set_CardID),
			new LuaField("debugInfo", get_debugInfo, set_debugInfo),
		};

		// The name string given here is the path Lua scripts use to reach this type.
		LuaScriptMgr.RegisterLib(L, "ZenroZa.Game.SingleSoilderComponent", typeof(ZenroZa.Game.SingleSoilderComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateZenroZa_Game_SingleSoilderComponent(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ZenroZa.Game.SingleSoilderComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object from classType as the single return value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		// A null here means slot 1 held no component. A Lua table in that slot is reported as an
		// unknown member, and any other value, such as nil, is reported as indexing a nil value.
		// For example, reading TargetPos from nil produces the "on a nil value" message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPos");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPos on a nil value");
		}

		// TargetPos is pushed with the general Push overload, and the one pushed value is the
		// getter's result.
		LuaScriptMgr.Push(L, obj.TargetPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Status(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Status");
			else
				LuaDLL.luaL_error(L, "attempt to index Status on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Status);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CardID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CardID");
			else
				LuaDLL.luaL_error(L, "attempt to index CardID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CardID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_debugInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name debugInfo");
			else
				LuaDLL.luaL_error(L, "attempt to index debugInfo on a nil value");
		}

		LuaScriptMgr.Push(L, obj.debugInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPos");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetPos on a nil value");
		}

		// The new value is read from slot 3, and slot 2 is not used by this setter. It is
		// converted to a Vector3 before assignment.
		obj.TargetPos = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Status(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Status");
			else
				LuaDLL.luaL_error(L, "attempt to index Status on a nil value");
		}

		// The value in slot 3 is converted with GetString before it is stored in Status.
		obj.Status = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CardID");
			else
				LuaDLL.luaL_error(L, "attempt to index CardID on a nil value");
		}

		// The Lua number is cast to int, which truncates toward zero, so 3.9 is stored as 3 and
		// -2.7 is stored as -2.
		obj.CardID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_debugInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ZenroZa.Game.SingleSoilderComponent obj = (ZenroZa.Game.SingleSoilderComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name debugInfo");
			else
				LuaDLL.luaL_error(L, "attempt to index debugInfo on a nil value");
		}

		// debugInfo is taken from slot 3 as a string, in the same way as Status.
		obj.debugInfo = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSingleSoilder(IntPtr L)
	{
		// The call is static, so exactly one argument is expected and no instance sits in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is fetched as a Unity object of type GameObject before the static method receives
		// it.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		ZenroZa.Game.SingleSoilderComponent.SetSingleSoilder(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for anything that is not a UnityEngine.Object, so two such
		// values compare equal. Unity's == overload also treats a destroyed object as equal to
		// null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The cached Type that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(ZenroZa.Game.SingleSoilderComponent);
}
