/*
 * Exposes the WebView component to Lua through LuaInterface. Register bundles the C# callbacks and
 * one field accessor into the "WebView" library, with MonoBehaviour as its base type. Each
 * callback reads its arguments from the Lua stack at L, calls into the WebView instance, and
 * returns how many values it pushed back. Scripts cannot create a WebView themselves.
 */
using LuaInterface;

public class WebViewWrap
{
	public WebViewWrap()
	{
	}

	/// <summary>
	/// Held once and pushed by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(WebView);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LoadHtml", LoadHtml),
			new LuaMethod("ShowAlertInWebview", ShowAlertInWebview),
			new LuaMethod("New", _CreateWebView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("cubePrefab", get_cubePrefab, set_cubePrefab),
		};

		LuaScriptMgr.RegisterLib(L, "WebView", typeof(WebView), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateWebView(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from a script gives an error instead of an
		// object.
		LuaDLL.luaL_error(L, "WebView class does not have a constructor function");

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cubePrefab(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WebView self = (WebView)o;

		// self is null when stack slot 1 holds no WebView. A table there is reported as an unknown
		// member, and anything else as indexing nil.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cubePrefab");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cubePrefab on a nil value");
			}
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)self.cubePrefab);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cubePrefab(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WebView self = (WebView)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cubePrefab");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cubePrefab on a nil value");
			}
		}

		// The value is at index 3 because an assignment passes object, key, value, with the field
		// name at index 2.
		self.cubePrefab = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
		
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadHtml(System.IntPtr L)
	{
		// Self is at index 1, followed by a string and four numbers. Each number is truncated by
		// the int cast, so 10.7 becomes 10.
		LuaScriptMgr.CheckArgsCount(L, 6);
		WebView obj = (WebView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WebView");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.LoadHtml(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
		
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAlertInWebview(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		WebView obj = (WebView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WebView");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowAlertInWebview(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
			
		// "as" yields null for values that are not Unity objects, so two such values compare
		// equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
