/*
 * Exposes UIScrollViewFitPos components to Lua as a library named "UIScrollViewFitPos". It
 * registers one method, two properties, a failing constructor and an equality hook. Every callback
 * reads the component from stack slot 1 and forwards to the component's own member. Getters push
 * one value. Setters take the new value from slot 3.
 */
using System;
using LuaInterface;

public class UIScrollViewFitPosWrap
{
	public UIScrollViewFitPosWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(UIScrollViewFitPos);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("FitTargetPosition", FitTargetPosition),
			new LuaMethod("New", _CreateUIScrollViewFitPos),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ItemHalfLength", get_ItemHalfLength, set_ItemHalfLength),
			new LuaField("IsFirstOpened", get_IsFirstOpened, set_IsFirstOpened),
		};

		// The methods and fields tables are registered together under one Lua name, with
		// MonoBehaviour as the base type.
		LuaScriptMgr.RegisterLib(L, "UIScrollViewFitPos", typeof(UIScrollViewFitPos), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIScrollViewFitPos(IntPtr L)
	{
		// Lua cannot construct this component, so New always raises a Lua error.
		LuaDLL.luaL_error(L, "UIScrollViewFitPos class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemHalfLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewFitPos obj = (UIScrollViewFitPos)o;

		// A table in slot 1 is reported as lacking the member; any other type, nil included, is
		// reported as a nil index.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemHalfLength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemHalfLength on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ItemHalfLength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFirstOpened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewFitPos obj = (UIScrollViewFitPos)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFirstOpened");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFirstOpened on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsFirstOpened);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemHalfLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewFitPos obj = (UIScrollViewFitPos)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemHalfLength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemHalfLength on a nil value");
			}
		}

		// The double from Lua is narrowed to float before it is stored.
		obj.ItemHalfLength = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFirstOpened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollViewFitPos obj = (UIScrollViewFitPos)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFirstOpened");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFirstOpened on a nil value");
			}
		}

		// The value is read as a Lua boolean from slot 3; slot 2 is not used.
		obj.IsFirstOpened = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FitTargetPosition(IntPtr L)
	{
		// Expects exactly the component plus one target argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIScrollViewFitPos obj = (UIScrollViewFitPos)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIScrollViewFitPos");
		// Slot 2 must resolve to a Transform; the component receives it directly.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.FitTargetPosition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity arguments become null through "as", so Unity's == treats them like destroyed
		// objects and two of them compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
