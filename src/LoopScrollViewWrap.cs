/*
 * Binds a scroll-view component to Lua as "LoopScrollView", with MonoBehaviour as the base type.
 * Lua can call Init, compare instances with ==, read and write m_scrollView, and read ItemCount
 * and MaxLineCount. Each instance accessor fetches the object from slot 1 and raises a Lua error
 * naming the member when that object is null. New always raises an error.
 */
using System;
using LuaInterface;

public class LoopScrollViewWrap
{
	static Type classType = typeof(LoopScrollView);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("New", _CreateLoopScrollView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The null setters make ItemCount and MaxLineCount read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("m_scrollView", get_m_scrollView, set_m_scrollView),
			new LuaField("ItemCount", get_ItemCount, null),
			new LuaField("MaxLineCount", get_MaxLineCount, null),
		};

		LuaScriptMgr.RegisterLib(L, "LoopScrollView", typeof(LoopScrollView), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLoopScrollView(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LoopScrollView class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_scrollView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoopScrollView obj = (LoopScrollView)o;

		// A table in slot 1 suggests a wrong member name, while anything else, such as nil, is
		// reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_scrollView");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_scrollView on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_scrollView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoopScrollView obj = (LoopScrollView)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ItemCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLineCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoopScrollView obj = (LoopScrollView)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxLineCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxLineCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxLineCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_scrollView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoopScrollView obj = (LoopScrollView)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_scrollView");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_scrollView on a nil value");
			}
		}

		// The value in slot 3 is fetched as a UIScrollView and cast through object before it is
		// stored.
		obj.m_scrollView = (UIScrollView)(object)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIScrollView));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Four slots: self, a boolean, a Lua function and a number that is truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LoopScrollView obj = (LoopScrollView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LoopScrollView");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Slot 3 is kept as a LuaFunction object rather than converted to a delegate, so Init
		// receives the Lua callback itself.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.Init(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// As in the other wrappers, Unity's == is used, and two non-Unity values both become null
		// and so compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
