/*
 * Exposes UITableItem to Lua scripts through the LuaInterface binding. Register builds a table of
 * callable methods and a table of property accessors, then hands both to LuaScriptMgr.RegisterLib
 * under the name "UITableItem", with MonoBehaviour as the base type. Each callback receives the
 * Lua state pointer, reads its arguments from the Lua stack by position, and returns how many
 * results it pushed. The getters and setters share one guard that raises a Lua error when stack
 * slot 1 holds no UITableItem. The method wrappers check the argument count first, then fetch self
 * and forward the call.
 */
using UnityEngine;
using System;
using LuaInterface;

public class UITableItemWrap
{
	/// <summary>
	/// Cached once and handed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(UITableItem);

	public static void Register(IntPtr L)
	{
		// "__eq" is registered as a metamethod, so == between two UITableItem values in Lua runs
		// Lua_Eq. "New" maps to a function that always raises an error, so Lua cannot construct
		// this component.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OpenItem", OpenItem),
			new LuaMethod("CloseItem", CloseItem),
			new LuaMethod("OnClick", OnClick),
			new LuaMethod("New", _CreateUITableItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Getter and setter pairs exposed as Lua properties. IsTweenOpend and TweenScaleMuti pass
		// null as the setter, so Lua can read them but not assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("tableHelper", get_tableHelper, set_tableHelper),
			new LuaField("tweenScale", get_tweenScale, set_tweenScale),
			new LuaField("btnObj", get_btnObj, set_btnObj),
			new LuaField("playTween", get_playTween, set_playTween),
			new LuaField("isCanOpen", get_isCanOpen, set_isCanOpen),
			new LuaField("IsTweenOpend", get_IsTweenOpend, null),
			new LuaField("TweenScaleMuti", get_TweenScaleMuti, null),
		};

		LuaScriptMgr.RegisterLib(L, "UITableItem", typeof(UITableItem), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUITableItem(IntPtr L)
	{
		// luaL_error does not return, because it unwinds the Lua call. The return statement below
		// only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "UITableItem class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object and reports one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tableHelper(IntPtr L)
	{
		// Slot 1 is the value being indexed, so accessing item.tableHelper in Lua arrives here
		// with item in slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		// When slot 1 is a table, the member name is reported as unknown. For any other value,
		// such as nil, the error reads as indexing a nil value. In both cases luaL_error stops
		// execution, so the push below never runs with a null obj.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tableHelper");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tableHelper on a nil value");
			}
		}

		// Pushes the field value and reports one result.
		LuaScriptMgr.Push(L, obj.tableHelper);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tweenScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tweenScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tweenScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.tweenScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btnObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name btnObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index btnObj on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.btnObj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playTween(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playTween");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playTween on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.playTween);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isCanOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isCanOpen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isCanOpen on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isCanOpen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsTweenOpend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTweenOpend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTweenOpend on a nil value");
			}
		}

		// Read-only from Lua, because Register gives this property no setter.
		LuaScriptMgr.Push(L, obj.IsTweenOpend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TweenScaleMuti(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TweenScaleMuti");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TweenScaleMuti on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TweenScaleMuti);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tableHelper(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tableHelper");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tableHelper on a nil value");
			}
		}

		// An assignment passes (object, key, value) on the stack, so the new value sits in slot 3
		// and the member name in slot 2.
		obj.tableHelper = (UITableHelper)LuaScriptMgr.GetUnityObject(L, 3, typeof(UITableHelper));
		// A setter pushes nothing, so it reports zero results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tweenScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tweenScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tweenScale on a nil value");
			}
		}

		obj.tweenScale = (TweenScale)LuaScriptMgr.GetUnityObject(L, 3, typeof(TweenScale));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btnObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name btnObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index btnObj on a nil value");
			}
		}

		obj.btnObj = (UIButton)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIButton));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playTween(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playTween");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playTween on a nil value");
			}
		}

		obj.playTween = (UIPlayTween)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIPlayTween));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isCanOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITableItem obj = (UITableItem)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isCanOpen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isCanOpen on a nil value");
			}
		}

		// Booleans are read directly from slot 3 rather than as a Unity object.
		obj.isCanOpen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItem(IntPtr L)
	{
		// Expects exactly two arguments: self, as with the colon call item:OpenItem(go), and the
		// GameObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The type name passed here is used in the error raised when slot 1 is not a UITableItem.
		UITableItem obj = (UITableItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITableItem");
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		obj.OpenItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseItem(IntPtr L)
	{
		// CloseItem takes only self, so it expects exactly one argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UITableItem obj = (UITableItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITableItem");
		obj.CloseItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UITableItem obj = (UITableItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITableItem");
		// Forwards the click directly. Like CloseItem, it returns nothing to Lua.
		obj.OnClick();
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as cast turns any non-Unity value into null instead of throwing.
        UnityEngine.Object l = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object r = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's overloaded ==, which compares object identity and treats a
        // destroyed object as equal to null. For example, two references to the same live
        // component give true, and a destroyed item compared with nil also gives true.
        bool o = l == r;
        // Pushes the boolean as the single result of the == comparison.
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
