/*
 * Exposes DamageTextEffectCustomLabalCtrl to Lua through static callbacks that read arguments from
 * the Lua stack, act on the C# object and push results back. Register must run first; it binds the
 * method table and two get/set field pairs under the class name. Every field accessor follows one
 * pattern: fetch the instance from stack slot 1, raise a Lua error if it is missing, then read or
 * write the member. Each callback returns the number of values it pushed.
 */
using System;
using LuaInterface;

public class DamageTextEffectCustomLabalCtrlWrap
{
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(DamageTextEffectCustomLabalCtrl);

	public static void Register(IntPtr L)
	{
		// The strings in regs and fields are the names Lua scripts use, so renaming one breaks any
		// script that uses it.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("TestTextFont", new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.TestTextFont)),
			new LuaMethod("New", new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap._CreateDamageTextEffectCustomLabalCtrl)),
			new LuaMethod("GetClassType", new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.Lua_Eq))
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DamageTextTypeValue", new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.get_DamageTextTypeValue), new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.set_DamageTextTypeValue)),
			new LuaField("testFont", new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.get_testFont), new LuaCSFunction(DamageTextEffectCustomLabalCtrlWrap.set_testFont))
		};
		LuaScriptMgr.RegisterLib(L, "DamageTextEffectCustomLabalCtrl", typeof(DamageTextEffectCustomLabalCtrl), regs, fields, typeof(DamageTextEffectController));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDamageTextEffectCustomLabalCtrl(IntPtr L)
	{
		// New always fails, so Lua scripts cannot construct this class; luaL_error raises a Lua
		// error and does not return, so the return below is never reached.
		LuaDLL.luaL_error(L, "DamageTextEffectCustomLabalCtrl class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, DamageTextEffectCustomLabalCtrlWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DamageTextTypeValue(IntPtr L)
	{
		// Null here means slot 1 held no mapped object; a mapped object of some other C# type
		// would make the cast throw instead.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		DamageTextEffectCustomLabalCtrl damageTextEffectCustomLabalCtrl = (DamageTextEffectCustomLabalCtrl)luaObject;
		if (damageTextEffectCustomLabalCtrl == null)
		{
			// The message depends on the Lua type in slot 1: a table gives an unknown-member
			// error, anything else (such as nil) a nil-index error. Both raise a Lua error, so the
			// dereference below never runs with null.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DamageTextTypeValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DamageTextTypeValue on a nil value");
			}
		}
		// One value is pushed, hence the return of 1.
		LuaScriptMgr.Push(L, damageTextEffectCustomLabalCtrl.DamageTextTypeValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_testFont(IntPtr L)
	{
		// Same lookup and error split as get_DamageTextTypeValue, naming testFont instead.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		DamageTextEffectCustomLabalCtrl damageTextEffectCustomLabalCtrl = (DamageTextEffectCustomLabalCtrl)luaObject;
		if (damageTextEffectCustomLabalCtrl == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name testFont");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index testFont on a nil value");
			}
		}
		LuaScriptMgr.Push(L, damageTextEffectCustomLabalCtrl.testFont);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DamageTextTypeValue(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		DamageTextEffectCustomLabalCtrl damageTextEffectCustomLabalCtrl = (DamageTextEffectCustomLabalCtrl)luaObject;
		if (damageTextEffectCustomLabalCtrl == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DamageTextTypeValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DamageTextTypeValue on a nil value");
			}
		}
		// The new value comes from stack slot 3, not 2; the returned object is unboxed to int and
		// then cast to the DamageTextType enum.
		damageTextEffectCustomLabalCtrl.DamageTextTypeValue = (DamageTextEffectCustomLabalCtrl.DamageTextType)((int)LuaScriptMgr.GetNetObject(L, 3, typeof(DamageTextEffectCustomLabalCtrl.DamageTextType)));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_testFont(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		DamageTextEffectCustomLabalCtrl damageTextEffectCustomLabalCtrl = (DamageTextEffectCustomLabalCtrl)luaObject;
		if (damageTextEffectCustomLabalCtrl == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name testFont");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index testFont on a nil value");
			}
		}
		// As in the other setter, the value is read from slot 3, here as a string.
		damageTextEffectCustomLabalCtrl.testFont = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TestTextFont(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// After the argument count is checked against 1, slot 1 is taken as the receiver; nothing
		// is pushed, so the function returns 0.
		DamageTextEffectCustomLabalCtrl damageTextEffectCustomLabalCtrl = (DamageTextEffectCustomLabalCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DamageTextEffectCustomLabalCtrl");
		damageTextEffectCustomLabalCtrl.TestTextFont();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Any operand that is not a UnityEngine.Object becomes null through the as-cast, and the
		// comparison uses UnityEngine.Object's equality operator.
		UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool flag = @object == object2;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}
}
