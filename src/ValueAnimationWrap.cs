/*
 * Binds ValueAnimation to Lua under the name "ValueAnimation". Register gives LuaScriptMgr a
 * method table and a field table, with UnityEngine.MonoBehaviour as the base type. Each entry is a
 * static callback that reads its arguments from the Lua stack L and returns how many values it
 * pushed. Lua can start an animation and read or set m_duration on a component it already holds,
 * but it cannot construct one.
 */
using System;
using LuaInterface;

public class ValueAnimationWrap
{
	public ValueAnimationWrap ()
	{}

	static Type classType = typeof(ValueAnimation);
	
	public static void Register(System.IntPtr L)
	{
	
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("BeginValueAnimation",BeginValueAnimation),
			new LuaMethod("New",_CreateValueAnimation),
			new LuaMethod("GetClassType",GetClassType),
			new LuaMethod("__eq",Lua_Eq)

		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("m_duration",get_m_duration,set_m_duration)
		};
	
		LuaScriptMgr.RegisterLib(L, "ValueAnimation", typeof(ValueAnimation), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValueAnimation(System.IntPtr L)
	{
		// Calling New always raises a Lua error, because a MonoBehaviour is added to a GameObject
		// rather than constructed.
		LuaDLL.luaL_error(L, "ValueAnimation class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_duration(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ValueAnimation obj = (ValueAnimation)o;

		// A null self gives "unknown member name" when slot 1 is a table, and the nil-index error
		// for anything else.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_duration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_duration(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ValueAnimation obj = (ValueAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_duration on a nil value");
			}
		}

		// The new value is read from slot 3, which comes after the object and the field name.
		obj.m_duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginValueAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ValueAnimation obj = (ValueAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ValueAnimation");
		obj.BeginValueAnimation();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's ==. An argument that is not a UnityEngine.Object becomes null,
		// so two such arguments compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
