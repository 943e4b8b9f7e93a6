/*
 * Exposes LabelValueAnimation to Lua. Register builds a method table and passes it to
 * LuaScriptMgr.RegisterLib with ValueAnimation as the base type. Each static callback reads its
 * arguments from the Lua stack, calls the matching instance method, and returns the count of
 * values it pushed.
 */
using System;
using LuaInterface;

public class LabelValueAnimationWrap
{
	public LabelValueAnimationWrap ()
	{}

	static Type classType = typeof(LabelValueAnimation);
	
	public static void Register(System.IntPtr L)
	{
	
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("testAniamtion",testAniamtion),
			new LuaMethod("BeginLabelValueAnimation",BeginLabelValueAnimation),
			new LuaMethod("New",_CreateLabelValueAnimation),
			new LuaMethod("GetClassType",GetClassType),
			new LuaMethod("__eq",Lua_Eq)

		};
		
		LuaField[] fields = new LuaField[]
		{
			
		};
	
		// The empty field array means no properties are exposed, only methods.
		LuaScriptMgr.RegisterLib(L, "LabelValueAnimation", typeof(LabelValueAnimation), regs, fields, typeof(ValueAnimation));
	}
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLabelValueAnimation(System.IntPtr L)
	{
		// Calling New from Lua always raises an error.
		LuaDLL.luaL_error(L, "LabelValueAnimation class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int testAniamtion(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Stack slot 1 holds the self object, so this call takes no further arguments.
		LabelValueAnimation obj = (LabelValueAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LabelValueAnimation");
		obj.testAniamtion();
         return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginLabelValueAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LabelValueAnimation obj = (LabelValueAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LabelValueAnimation");
		// The Lua number is narrowed to float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.BeginLabelValueAnimation(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Values that are not Unity objects become null through the as cast, so two such values
		// compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
