/*
 * Lets Lua scripts drive a UITextList component through LuaInterface. Register builds tables of
 * method and field callbacks and passes them to LuaScriptMgr.RegisterLib, which routes Lua calls
 * and member access to the static callbacks below. Each callback reads its inputs from the Lua
 * stack L, acts on the component, and returns how many values it pushed back. Field getters and
 * setters take the target object from stack slot 1 and read a new value from slot 3. Methods take
 * self from slot 1 and their arguments from slot 2 onward.
 */
using LuaInterface;

public class UITextListWrap
{
	/// <summary>
	/// Computed once and reused by GetClassType, so every call pushes the same Type instance.
	/// </summary>
	private static System.Type classType = typeof(UITextList);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Clear", Clear),
			new LuaMethod("OnScroll", OnScroll),
			new LuaMethod("OnDrag", OnDrag),
			new LuaMethod("Add", Add),
			new LuaMethod("New", _CreateUITextList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a Lua-visible name with a getter and a setter. isValid has a null
		// setter, so scripts can read it but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("textLabel", get_textLabel, set_textLabel),
			new LuaField("scrollBar", get_scrollBar, set_scrollBar),
			new LuaField("style", get_style, set_style),
			new LuaField("paragraphHistory", get_paragraphHistory, set_paragraphHistory),
			new LuaField("isValid", get_isValid, null),
			new LuaField("scrollValue", get_scrollValue, set_scrollValue),
		};

		// MonoBehaviour is passed as the parent type of the registered library. Both tables must
		// be complete before this call, because registration reads them here.
		LuaScriptMgr.RegisterLib(L, "UITextList", typeof(UITextList), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUITextList(System.IntPtr L)
	{
		// Lua code cannot create the component with UITextList.New(). luaL_error raises a Lua
		// error and does not return normally, so the return below only satisfies the compiler.
		LuaDLL.luaL_error(L, "UITextList class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// One value is pushed, so the callback returns 1 to tell Lua how many results to take.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textLabel(System.IntPtr L)
	{
		// The getters and setters all begin the same way. If slot 1 does not hold a UITextList,
		// lua_type picks the message. A Lua table gets "unknown member name", meaning a member
		// lookup that reached no field. Any other value, such as nil, gets "attempt to index ...
		// on a nil value".
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textLabel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textLabel on a nil value");
			}
		}

		// Pushes the label reference, or nil when none is assigned, and reports one result.
		LuaScriptMgr.Push(L, obj.textLabel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollBar(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scrollBar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scrollBar on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.scrollBar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_style(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index style on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.style);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paragraphHistory(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name paragraphHistory");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index paragraphHistory on a nil value");
			}
		}

		// The int history limit crosses into Lua as an ordinary number.
		LuaScriptMgr.Push(L, obj.paragraphHistory);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isValid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isValid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isValid on a nil value");
			}
		}

		// Read-only value computed by the component; there is no matching setter.
		LuaScriptMgr.Push(L, obj.isValid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollValue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scrollValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scrollValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.scrollValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textLabel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textLabel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textLabel on a nil value");
			}
		}

		// The new value comes from slot 3, so slot 2 is not read here. GetUnityObject is told to
		// expect a UILabel, and the cast assumes that type.
		obj.textLabel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollBar(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scrollBar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scrollBar on a nil value");
			}
		}

		// The field is typed as UIProgressBar, so any progress-bar style widget of that type can
		// be assigned.
		obj.scrollBar = (UIProgressBar)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIProgressBar));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_style(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index style on a nil value");
			}
		}

		// Style is a plain .NET value rather than a Unity object, so it is fetched with
		// GetNetObject instead of GetUnityObject.
		obj.style = (UITextList.Style)LuaScriptMgr.GetNetObject(L, 3, typeof(UITextList.Style));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paragraphHistory(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name paragraphHistory");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index paragraphHistory on a nil value");
			}
		}

		// Lua numbers arrive as floating point, and the int cast truncates toward zero. For
		// example, 2.7 becomes 2 and -1.5 becomes -1.
		obj.paragraphHistory = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollValue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UITextList obj = (UITextList)o;

		if (obj == null)
		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scrollValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scrollValue on a nil value");
			}
		}

		// Narrows the Lua number to float, so very precise values lose digits.
		obj.scrollValue = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		// The only argument is self, so the call from Lua is list:Clear(). Any other argument
		// count is rejected before the component is touched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The name string is supplied for reporting when slot 1 is not a usable UITextList.
		UITextList obj = (UITextList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITextList");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnScroll(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITextList obj = (UITextList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITextList");
		// The scroll delta is narrowed from the Lua number to float before it is forwarded.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.OnScroll(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrag(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITextList obj = (UITextList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITextList");
		// GetVector2 converts the Lua value in slot 2 into a Unity Vector2 drag delta.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.OnDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UITextList obj = (UITextList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UITextList");
		// The text is read as a string from slot 2 and appended through the component's own Add.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Add(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The `as` cast turns any value that is not a UnityEngine.Object into null. Comparing two
		// plain Lua numbers therefore yields null == null, which is true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, not plain reference identity. A destroyed
		// component compares equal to null here.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
