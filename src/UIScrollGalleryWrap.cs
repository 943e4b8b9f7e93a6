/*
 * Exposes UIScrollGallery components to Lua scripts by registering a library named
 * "UIScrollGallery" whose entries are static callbacks over a Lua state. Lua calls enter through
 * the methods or fields table. Each callback takes the component from stack slot 1, reads any
 * further arguments from the stack, then forwards to the component's own member. Getters push one
 * value and return 1. Setters and plain methods push nothing and return 0. Field access on a
 * missing object raises a Lua error whose text depends on what sat in slot 1.
 */
using System;
using LuaInterface;

public class UIScrollGalleryWrap
{
	public UIScrollGalleryWrap()
	{
	}

	/// <summary>
	/// Resolved once per type and handed back to Lua by GetClassType, so scripts can compare or
	/// pass the C# type without reflection on each call.
	/// </summary>
	private static Type classType = typeof(UIScrollGallery);

	public static void Register(IntPtr L)
	{
		// Lua-visible method names paired with their callbacks; "New" makes construction fail on
		// purpose, and "__eq" makes Lua's == compare the wrapped Unity objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RepositionChild", RepositionChild),
			new LuaMethod("RegisterDragStartCallBack", RegisterDragStartCallBack),
			new LuaMethod("RegisterScrollMovingCallBack", RegisterScrollMovingCallBack),
			new LuaMethod("RegisterCenterOnCallBack", RegisterCenterOnCallBack),
			new LuaMethod("GridReposition", GridReposition),
			new LuaMethod("New", _CreateUIScrollGallery),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each Lua property name is paired with a getter and a setter, so reading or assigning the
		// name in Lua runs the matching get_ or set_ callback below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TargetScrollView", get_TargetScrollView, set_TargetScrollView),
			new LuaField("TargetCenterOn", get_TargetCenterOn, set_TargetCenterOn),
			new LuaField("TargetGrid", get_TargetGrid, set_TargetGrid),
			new LuaField("TargetMaskPanel", get_TargetMaskPanel, set_TargetMaskPanel),
			new LuaField("MinScale", get_MinScale, set_MinScale),
			new LuaField("MaxScale", get_MaxScale, set_MaxScale),
		};

		// MonoBehaviour is named as the base type in the registration, next to the two tables
		// above.
		LuaScriptMgr.RegisterLib(L, "UIScrollGallery", typeof(UIScrollGallery), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// This attribute marks the static method as callable from native code, which ahead-of-time
	/// compiled platforms need when Lua calls back into C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIScrollGallery(IntPtr L)
	{
		// Components cannot be created with new from Lua, so any call to UIScrollGallery.New ends
		// in a Lua error instead of returning an object.
		LuaDLL.luaL_error(L, "UIScrollGallery class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The return value tells Lua how many results were pushed, here the single Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetScrollView(IntPtr L)
	{
		// Getters take the target from slot 1 by direct cast, so a non-null object of another type
		// throws InvalidCastException before the null check is reached.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		// A table in slot 1 means a Lua table without this member, reported as an unknown member
		// name; nil or any other type is reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetScrollView");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetScrollView on a nil value");
			}
		}

		// Pushes the current value as the single result, hence the return of 1.
		LuaScriptMgr.Push(L, obj.TargetScrollView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetCenterOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetCenterOn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetCenterOn on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetCenterOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetGrid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetGrid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetGrid on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetGrid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetMaskPanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetMaskPanel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetMaskPanel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetMaskPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MinScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetScrollView(IntPtr L)
	{
		// Setters share the getters' null handling, so both sides of a property fail with the same
		// messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetScrollView");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetScrollView on a nil value");
			}
		}

		// The new value is read from slot 3 while the target is in slot 1; slot 2 is never read
		// here.
		obj.TargetScrollView = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIScrollView));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetCenterOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetCenterOn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetCenterOn on a nil value");
			}
		}

		obj.TargetCenterOn = (UICenterOnChild)LuaScriptMgr.GetUnityObject(L, 3, typeof(UICenterOnChild));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetGrid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetGrid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetGrid on a nil value");
			}
		}

		obj.TargetGrid = (UIGrid)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIGrid));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetMaskPanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetMaskPanel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetMaskPanel on a nil value");
			}
		}

		obj.TargetMaskPanel = (UIPanel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIPanel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MinScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinScale on a nil value");
			}
		}

		// Lua numbers arrive as double and are narrowed to float, so a value such as 0.1 is stored
		// as the nearest float.
		obj.MinScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIScrollGallery obj = (UIScrollGallery)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxScale on a nil value");
			}
		}

		obj.MaxScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RepositionChild(IntPtr L)
	{
		// Exactly one argument is expected, the component itself, as passed by Lua's colon call
		// syntax.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIScrollGallery obj = (UIScrollGallery)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIScrollGallery");
		obj.RepositionChild();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterDragStartCallBack(IntPtr L)
	{
		// Two arguments are expected: the component in slot 1 and the Lua function in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIScrollGallery obj = (UIScrollGallery)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIScrollGallery");
		// The Lua function is wrapped as a LuaFunction and handed to the component, which decides
		// when to invoke it.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterDragStartCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterScrollMovingCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIScrollGallery obj = (UIScrollGallery)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIScrollGallery");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterScrollMovingCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterCenterOnCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIScrollGallery obj = (UIScrollGallery)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIScrollGallery");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterCenterOnCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GridReposition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIScrollGallery obj = (UIScrollGallery)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIScrollGallery");
		obj.GridReposition();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" casts turn any argument that is not a Unity object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == is used, so a destroyed object compares equal to null. For
		// example, two non-Unity arguments both become null and the result pushed is true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
