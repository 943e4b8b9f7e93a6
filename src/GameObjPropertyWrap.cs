/*
 * Exposes the GameObjProperty class to Lua scripts by registering a constructor, methods and
 * fields with the Lua runtime through LuaScriptMgr. Each binding is a static callback with the
 * LuaCSFunction signature. It reads its arguments from the Lua stack, calls into the
 * GameObjProperty instance found at stack index 1, pushes any result back, and returns the number
 * of values it pushed. Field getters and setters share one guard pattern that raises a Lua error
 * when the receiver does not resolve to a GameObjProperty. HideUI and DestoryUI also accept either
 * a Lua function or a .NET delegate as their callback.
 */
using System;
using LuaInterface;

public class GameObjPropertyWrap
{
	/// <summary>
	/// Cached Type object handed back to Lua by GetClassType, so scripts get the same Type instance
	/// on every call.
	/// </summary>
	static Type classType = typeof(GameObjProperty);

	/// <summary>
	/// Builds the method and field tables and registers them under the global name
	/// "GameObjProperty". It must run against a live Lua state before any script touches the class,
	/// since every callback below is reachable only through these tables.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible method names mapped to the static callbacks. "New" is the only entry that
		// creates an instance, and "DestoryUI" keeps that exact spelling, so Lua scripts must call
		// it by that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("TrimPanelsDepth", TrimPanelsDepth),
			new LuaMethod("OnPanelAnimationForwardFinished", OnPanelAnimationForwardFinished),
			new LuaMethod("OnPanelAnimationBackwardFinished", OnPanelAnimationBackwardFinished),
			new LuaMethod("ResumeUI", ResumeUI),
			new LuaMethod("StopUI", StopUI),
			new LuaMethod("ShowUI", ShowUI),
			new LuaMethod("HideUI", HideUI),
			new LuaMethod("DestoryUI", DestoryUI),
			new LuaMethod("IsNeedPlayAnimation", IsNeedPlayAnimation),
			new LuaMethod("PlayShowAnimation", PlayShowAnimation),
			new LuaMethod("PlayHideAnimation", PlayHideAnimation),
			new LuaMethod("New", _CreateGameObjProperty),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua field name with its getter and setter callbacks. uiPanel and
		// uiType pass null as the setter, so from Lua they can be read but have no assignment
		// callback.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", get_name, set_name),
			new LuaField("UIobj", get_UIobj, set_UIobj),
			new LuaField("state", get_state, set_state),
			new LuaField("isFocus", get_isFocus, set_isFocus),
			new LuaField("Update", get_Update, set_Update),
			new LuaField("OnShow", get_OnShow, set_OnShow),
			new LuaField("OnHide", get_OnHide, set_OnHide),
			new LuaField("OnResume", get_OnResume, set_OnResume),
			new LuaField("OnStop", get_OnStop, set_OnStop),
			new LuaField("OnViewLayerInit", get_OnViewLayerInit, set_OnViewLayerInit),
			new LuaField("OnControlInit", get_OnControlInit, set_OnControlInit),
			new LuaField("OnDestroy", get_OnDestroy, set_OnDestroy),
			new LuaField("GetUIType", get_GetUIType, set_GetUIType),
			new LuaField("OnAnimationForwardFinished", get_OnAnimationForwardFinished, set_OnAnimationForwardFinished),
			new LuaField("OnAnimationBackwardFinished", get_OnAnimationBackwardFinished, set_OnAnimationBackwardFinished),
			new LuaField("OnMaskLayerClick", get_OnMaskLayerClick, set_OnMaskLayerClick),
			new LuaField("preUIs", get_preUIs, set_preUIs),
			new LuaField("subUIs", get_subUIs, set_subUIs),
			new LuaField("currentTab", get_currentTab, set_currentTab),
			new LuaField("panelAnimation", get_panelAnimation, set_panelAnimation),
			new LuaField("isClean", get_isClean, set_isClean),
			new LuaField("isPaneAnimationPlaying", get_isPaneAnimationPlaying, set_isPaneAnimationPlaying),
			new LuaField("uiDepth", get_uiDepth, set_uiDepth),
			new LuaField("uiPanel", get_uiPanel, null),
			new LuaField("uiType", get_uiType, null),
		};

		// Registers the class with System.Object as its base type, so the registered base for
		// GameObjProperty is Object.
		LuaScriptMgr.RegisterLib(L, "GameObjProperty", typeof(GameObjProperty), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs GameObjProperty.New from Lua. It accepts only a call with no arguments and pushes one
	/// new instance. Any argument count other than zero raises a Lua error instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGameObjProperty(IntPtr L)
	{
		// The stack top equals the number of arguments Lua passed, because a C function starts
		// with only its own arguments on the stack.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			GameObjProperty obj = new GameObjProperty();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that exactly one value, the new object, sits on the stack as
			// the call's result.
			return 1;
		}
		else
		{
			// Reached for any non-zero count. For example, GameObjProperty.New(5) gives count 1
			// and lands here.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameObjProperty.New");
		}

		// This is reached only after the error branch, and it reports zero results.
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType, which lets Lua code get the .NET Type for reflection-style
	/// checks. It reads no arguments, so any extra ones are ignored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for name, and the pattern every getter below follows. When Lua reads obj.name, the
	/// object is at stack index 1 and the key at index 2. The getter resolves index 1, validates
	/// it, then pushes the field value as its single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		// Index 1 holds the receiver. GetLuaObject maps that stack slot back to the managed object
		// it stands for.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// A plain cast, so a value of some other managed type throws InvalidCastException here
		// rather than reaching the null check.
		GameObjProperty o = (GameObjProperty)obj;

		// A null receiver is turned into a Lua error so the script sees a readable message instead
		// of a managed exception.
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table at index 1 means the script indexed a table rather than a
			// GameObjProperty, so the message names an unknown member. Any other type, such as
			// nil, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// Push picks its overload from the static type of name, here string, and it becomes the
		// getter's one result.
		LuaScriptMgr.Push(L, o.name);
		return 1;
	}

	/// <summary>
	/// Returns the GameObject reference held in UIobj, using the same receiver guard as get_name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UIobj(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UIobj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UIobj on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.UIobj);
		return 1;
	}

	/// <summary>
	/// Returns state, which is a UIWindowsState according to set_state's cast. It is pushed through
	/// the Push overload that matches that type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.state);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isFocus(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFocus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFocus on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isFocus);
		return 1;
	}

	/// <summary>
	/// Update holds a LuaFunction stored by set_Update. Reading it hands that function back to Lua,
	/// so a script can call obj.Update itself if it wishes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Update(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Update");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Update on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Update);
		return 1;
	}

	/// <summary>
	/// OnShow and the other On* getters that follow all push a LuaFunction field unchanged. They
	/// differ only in the field they read and the name in their error text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnShow(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnShow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnShow);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnHide(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnHide");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnHide on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnHide);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnResume(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnResume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnResume on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnResume);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnStop(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnStop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnStop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnStop);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnViewLayerInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnViewLayerInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnViewLayerInit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnViewLayerInit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnControlInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnControlInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnControlInit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnControlInit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnDestroy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnDestroy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnDestroy on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnDestroy);
		return 1;
	}

	/// <summary>
	/// GetUIType is a field holding a LuaFunction, not a method, so Lua reads it with dot syntax
	/// and calls the result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GetUIType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetUIType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetUIType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.GetUIType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnAnimationForwardFinished(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnAnimationForwardFinished");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnAnimationForwardFinished on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnAnimationForwardFinished);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnAnimationBackwardFinished(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnAnimationBackwardFinished");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnAnimationBackwardFinished on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnAnimationBackwardFinished);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnMaskLayerClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMaskLayerClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMaskLayerClick on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnMaskLayerClick);
		return 1;
	}

	/// <summary>
	/// Unlike the scalar getters, preUIs goes through PushObject, which pushes the
	/// Stack&lt;GameObjProperty&gt; as a .NET object. Lua can then use the stack's members, such as
	/// Count, on it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_preUIs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name preUIs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index preUIs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.preUIs);
		return 1;
	}

	/// <summary>
	/// subUIs is a List&lt;GameObjProperty&gt;. It is pushed with PushObject in the same way as
	/// preUIs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_subUIs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name subUIs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index subUIs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.subUIs);
		return 1;
	}

	/// <summary>
	/// currentTab is itself a GameObjProperty, so the value Lua receives can be indexed with these
	/// same bindings.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_currentTab(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentTab");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentTab on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.currentTab);
		return 1;
	}

	/// <summary>
	/// Returns the PanelAnimationCtrl held in panelAnimation, the same component type that
	/// set_panelAnimation reads with GetUnityObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_panelAnimation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name panelAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index panelAnimation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.panelAnimation);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isClean(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isClean");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isClean on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isClean);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isPaneAnimationPlaying(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPaneAnimationPlaying");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPaneAnimationPlaying on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isPaneAnimationPlaying);
		return 1;
	}

	/// <summary>
	/// Pushes uiDepth. Lua receives it as a number, and set_uiDepth truncates it back to an int on
	/// the way in.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiDepth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uiDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uiDepth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.uiDepth);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua because Register passes no setter for uiPanel. A script assignment to
	/// obj.uiPanel has no setter registered here to store it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiPanel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uiPanel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uiPanel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.uiPanel);
		return 1;
	}

	/// <summary>
	/// uiType is likewise read-only through this wrapper. It is exposed alongside GetUIType, which
	/// holds a LuaFunction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uiType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uiType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.uiType);
		return 1;
	}

	/// <summary>
	/// Setter for name, and the pattern every setter below follows. For obj.name = v, Lua's
	/// assignment passes the object, the key and the new value, so index 1 is the receiver and
	/// index 3 is the value. Setters push nothing and return 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// GetString reads the value at index 3 as the string to store. The key at index 2 is never
		// read, because each setter is bound to a single field.
		o.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UIobj(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UIobj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UIobj on a nil value");
			}
		}

		// GetUnityObject reads index 3 using the GameObject type, and the cast stores it as a
		// GameObject in UIobj.
		o.UIobj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		// GetNetObject is asked for a UIWindowsState at index 3, and the result is cast to that
		// enum type before being stored.
		o.state = (UIWindowsState)LuaScriptMgr.GetNetObject(L, 3, typeof(UIWindowsState));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isFocus(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFocus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFocus on a nil value");
			}
		}

		// GetBoolean reads index 3 as a bool.
		o.isFocus = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Update(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Update");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Update on a nil value");
			}
		}

		// The Lua function at index 3 is stored as a LuaFunction, so the managed object now holds
		// a reference to a Lua-side callback. The On* setters that follow do the same for their
		// own fields.
		o.Update = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnShow(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnShow on a nil value");
			}
		}

		o.OnShow = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnHide(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnHide");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnHide on a nil value");
			}
		}

		o.OnHide = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnResume(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnResume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnResume on a nil value");
			}
		}

		o.OnResume = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnStop(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnStop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnStop on a nil value");
			}
		}

		o.OnStop = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnViewLayerInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnViewLayerInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnViewLayerInit on a nil value");
			}
		}

		o.OnViewLayerInit = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnControlInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnControlInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnControlInit on a nil value");
			}
		}

		o.OnControlInit = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnDestroy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnDestroy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnDestroy on a nil value");
			}
		}

		o.OnDestroy = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GetUIType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetUIType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetUIType on a nil value");
			}
		}

		// Replaces the function stored in GetUIType. get_GetUIType will push whatever LuaFunction
		// is stored here.
		o.GetUIType = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnAnimationForwardFinished(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnAnimationForwardFinished");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnAnimationForwardFinished on a nil value");
			}
		}

		o.OnAnimationForwardFinished = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnAnimationBackwardFinished(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnAnimationBackwardFinished");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnAnimationBackwardFinished on a nil value");
			}
		}

		o.OnAnimationBackwardFinished = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnMaskLayerClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMaskLayerClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMaskLayerClick on a nil value");
			}
		}

		o.OnMaskLayerClick = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_preUIs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name preUIs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index preUIs on a nil value");
			}
		}

		// Assigns a whole Stack<GameObjProperty> taken from index 3 in place of the current
		// preUIs. Individual entries are not merged.
		o.preUIs = (System.Collections.Generic.Stack<GameObjProperty>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Stack<GameObjProperty>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_subUIs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name subUIs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index subUIs on a nil value");
			}
		}

		// Assigns a whole List<GameObjProperty> from index 3, in the same way as preUIs.
		o.subUIs = (System.Collections.Generic.List<GameObjProperty>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<GameObjProperty>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_currentTab(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentTab");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentTab on a nil value");
			}
		}

		// currentTab is read as a .NET object of type GameObjProperty from index 3.
		o.currentTab = (GameObjProperty)LuaScriptMgr.GetNetObject(L, 3, typeof(GameObjProperty));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_panelAnimation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name panelAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index panelAnimation on a nil value");
			}
		}

		// Read through GetUnityObject with the PanelAnimationCtrl type, the same call set_UIobj
		// uses for GameObject.
		o.panelAnimation = (PanelAnimationCtrl)LuaScriptMgr.GetUnityObject(L, 3, typeof(PanelAnimationCtrl));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isClean(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isClean");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isClean on a nil value");
			}
		}

		o.isClean = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isPaneAnimationPlaying(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPaneAnimationPlaying");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPaneAnimationPlaying on a nil value");
			}
		}

		// The field name isPaneAnimationPlaying is spelled exactly as the Lua field key registered
		// in Register.
		o.isPaneAnimationPlaying = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_uiDepth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameObjProperty o = (GameObjProperty)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uiDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uiDepth on a nil value");
			}
		}

		// Lua numbers arrive as double, and the int cast truncates toward zero. For example, 3.7
		// stores 3 and -2.5 stores -2.
		o.uiDepth = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Called from Lua as obj:TrimPanelsDepth(n), so the colon syntax places obj at index 1 and n
	/// at index 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TrimPanelsDepth(IntPtr L)
	{
		// A count of 2 covers self plus the one depth argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		// Truncated like uiDepth, so passing 10.9 gives arg0 = 10.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.TrimPanelsDepth(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to the instance method with no arguments. CheckArgsCount(L, 1) allows only the self
	/// argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPanelAnimationForwardFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.OnPanelAnimationForwardFinished();
		return 0;
	}

	/// <summary>
	/// Same shape as OnPanelAnimationForwardFinished, for the backward case.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPanelAnimationBackwardFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.OnPanelAnimationBackwardFinished();
		return 0;
	}

	/// <summary>
	/// ResumeUI, StopUI and ShowUI each take only self and return nothing to Lua. Each returns 0
	/// after forwarding the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResumeUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.ResumeUI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.StopUI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.ShowUI();
		return 0;
	}

	/// <summary>
	/// Takes self plus one callback, which may be a Lua function or a .NET
	/// Action&lt;GameObjProperty&gt;. The callback is converted to an Action before being passed to
	/// obj.HideUI.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		// Starts as null, and one of the two branches below assigns it.
		Action<GameObjProperty> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

        // For anything that is not a Lua function, the value at index 2 is fetched as a .NET
        // delegate of type Action<GameObjProperty> through GetNetObject.
        if (funcType2 != LuaTypes.LUA_TFUNCTION)
        {
             arg0 = (Action<GameObjProperty>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<GameObjProperty>));
        }
        else
        {
            // A Lua function is wrapped in a managed lambda so that HideUI can call it like any
            // Action. The lambda captures both func and the state L.
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
             arg0 = (param0) =>
             {
                 // BeginPCall records a stack position. PushObject then supplies the
                 // GameObjProperty as the single argument, PCall runs the function with an
                 // argument count of 1, and EndPCall closes the call using the recorded position.
                 int top = func.BeginPCall();
                 LuaScriptMgr.PushObject(L, param0);
                 func.PCall(top, 1);
                 func.EndPCall(top);
             };        
        }

		// Whether arg0 invokes Lua or a .NET delegate, HideUI receives it as an
		// Action<GameObjProperty>.
		obj.HideUI(arg0);
		return 0;
	}

	/// <summary>
	/// Mirrors HideUI step for step, including the function-or-delegate conversion, but forwards
	/// the resulting Action to obj.DestoryUI.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DestoryUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		Action<GameObjProperty> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

        if (funcType2 != LuaTypes.LUA_TFUNCTION)
        {
             arg0 = (Action<GameObjProperty>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<GameObjProperty>));
        }
        else
        {
            // The same Lua-function wrapping as in HideUI, capturing func and L for the later
            // call.
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
             arg0 = (param0) =>
             {
                 int top = func.BeginPCall();
                 LuaScriptMgr.PushObject(L, param0);
                 func.PCall(top, 1);
                 func.EndPCall(top);
             };        
        }

		obj.DestoryUI(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to the instance method and pushes its bool result. Returning 1 tells Lua there is
	/// one value, true or false.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsNeedPlayAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		bool o = obj.IsNeedPlayAnimation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayShowAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.PlayShowAnimation();
		return 0;
	}

	/// <summary>
	/// The counterpart of PlayShowAnimation. It takes only self and returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayHideAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjProperty obj = (GameObjProperty)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameObjProperty");
		obj.PlayHideAnimation();
		return 0;
	}
}
