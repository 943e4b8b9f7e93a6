/*
 * Exposes DamageTextEffectUILabel to Lua: Register binds OnFill, New, GetClassType and __eq under
 * the class name, with no fields and UILabel as the final type argument. OnFill unpacks three
 * BetterList buffers from the Lua stack and forwards them to the label, while New always raises an
 * error so Lua cannot construct the class. Each callback returns how many values it pushed.
 */
using System;
using LuaInterface;

public class DamageTextEffectUILabelWrap
{
	private static Type classType = typeof(DamageTextEffectUILabel);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnFill", new LuaCSFunction(DamageTextEffectUILabelWrap.OnFill)),
			new LuaMethod("New", new LuaCSFunction(DamageTextEffectUILabelWrap._CreateDamageTextEffectUILabel)),
			new LuaMethod("GetClassType", new LuaCSFunction(DamageTextEffectUILabelWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(DamageTextEffectUILabelWrap.Lua_Eq))
		};
		// An empty array, so this registration exposes no readable or writable properties to Lua.
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "DamageTextEffectUILabel", typeof(DamageTextEffectUILabel), regs, fields, typeof(UILabel));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDamageTextEffectUILabel(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DamageTextEffectUILabel class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, DamageTextEffectUILabelWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnFill(IntPtr L)
	{
		// Four slots are used: the label in slot 1, then the vertex, UV and color lists in slots 2
		// to 4, in that order, matching the types requested below.
		LuaScriptMgr.CheckArgsCount(L, 4);
		DamageTextEffectUILabel damageTextEffectUILabel = (DamageTextEffectUILabel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DamageTextEffectUILabel");
		BetterList<UnityEngine.Vector3> verts = (BetterList<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(BetterList<UnityEngine.Vector3>));
		BetterList<UnityEngine.Vector2> uvs = (BetterList<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 3, typeof(BetterList<UnityEngine.Vector2>));
		BetterList<UnityEngine.Color32> cols = (BetterList<UnityEngine.Color32>)LuaScriptMgr.GetNetObject(L, 4, typeof(BetterList<UnityEngine.Color32>));
		// Nothing is pushed back, so the function returns 0.
		damageTextEffectUILabel.OnFill(verts, uvs, cols);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Operands that are not UnityEngine.Object become null through the as-cast before Unity's
		// equality operator compares them.
		UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool flag = @object == object2;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}
}
