/*
 * Binds DamageTextEffectController for Lua. Register publishes PlayText, a New that only raises an
 * error, GetClassType and __eq. PlayText reads its arguments off the Lua stack by position and
 * turns the seventh into an Action<object>; a Lua function is wrapped so that it is called with
 * the parameter once the controller finishes.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes DamageTextEffectController to Lua with MonoBehaviour as its base.
/// DamageTextEffectCustomLabalCtrlWrap names it as its base, so PlayText reaches both.
/// </summary>
public class DamageTextEffectControllerWrap
{
	private static Type classType = typeof(DamageTextEffectController);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PlayText", new LuaCSFunction(DamageTextEffectControllerWrap.PlayText)),
			new LuaMethod("New", new LuaCSFunction(DamageTextEffectControllerWrap._CreateDamageTextEffectController)),
			new LuaMethod("GetClassType", new LuaCSFunction(DamageTextEffectControllerWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(DamageTextEffectControllerWrap.Lua_Eq))
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "DamageTextEffectController", typeof(DamageTextEffectController), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDamageTextEffectController(IntPtr L)
	{
		// The controller cannot be made from Lua, so New raises a Lua error instead of returning
		// an object.
		LuaDLL.luaL_error(L, "DamageTextEffectController class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, DamageTextEffectControllerWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayText(IntPtr L)
	{
		// Self, the position, the value, the extra parameter and the callback.
		LuaScriptMgr.CheckArgsCount(L, 7);
		DamageTextEffectController damageTextEffectController = (DamageTextEffectController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DamageTextEffectController");
		float pos_x = (float)LuaScriptMgr.GetNumber(L, 2);
		float pos_y = (float)LuaScriptMgr.GetNumber(L, 3);
		float pos_z = (float)LuaScriptMgr.GetNumber(L, 4);
		int damageVale = (int)LuaScriptMgr.GetNumber(L, 5);
		// The parameter may be any Lua value; it comes back to the callback as it went in.
		object param = LuaScriptMgr.GetVarObject(L, 6);
		Action<object> finishAction = null;
		LuaTypes luaTypes = LuaDLL.lua_type(L, 7);
		// Anything other than a Lua function is read as a C# Action<object> that Lua already
		// holds.
		if (luaTypes != LuaTypes.LUA_TFUNCTION)
		{
			finishAction = (Action<object>)LuaScriptMgr.GetNetObject(L, 7, typeof(Action<object>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
			// The closure keeps L and func, so it only works while that Lua state still exists. It
			// passes the Lua function one argument, the parameter handed back by the controller.
			finishAction = delegate(object param0)
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(oldTop, 1);
				func.EndPCall(oldTop);
			};
		}
		damageTextEffectController.PlayText(pos_x, pos_y, pos_z, damageVale, param, finishAction);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses Unity's ==, so a destroyed object counts as equal to null, and two nulls count
		// as equal.
		bool flag = @object == object2;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}
}
