/*
 * Binds the TouchManager MonoBehaviour to Lua: a static Instance accessor, read-write fields for
 * touchManagerObj, rayCaster and dragRecognizer, and methods that forward listener, observer and
 * ignore-layer calls. The methods that take self check the argument count first and read the
 * TouchManager from slot 1. Lua functions passed as callbacks become delegates through GetHandle,
 * which keeps one delegate per function in two static lists shared by every Add and Remove call.
 * Scripts cannot construct a TouchManager and obtain it through Instance.
 */
using System;
using LuaInterface;
using UnityEngine;



public class TouchManagerWrap
{
	static Type classType = typeof(TouchManager);


	public static void Register(IntPtr L)
	{
		// Instance, New and GetClassType take no self; the rest expect a TouchManager in slot 1,
		// so Lua calls them with colon syntax.
		LuaMethod[] methods = new LuaMethod[]
		{
            new LuaMethod("Instance", Instance),
            new LuaMethod("EnableDragEvent", EnableDragEvent),
            new LuaMethod("AddObjectListener", AddObjectListener),
            new LuaMethod("RemoveObjectListener", RemoveObjectListener),
            new LuaMethod("AddTouchEventObserver", AddTouchEventObserver),
            new LuaMethod("RemoveTouchEventObserver", RemoveTouchEventObserver),
            new LuaMethod("AddGestureEventObserver", AddGestureEventObserver),
            new LuaMethod("RemoveGestureEventObserver", RemoveGestureEventObserver),

            new LuaMethod("SetIgnoreLayerMask", SetIgnoreLayerMask),
            new LuaMethod("AddIgnoreLayer", AddIgnoreLayer),
            new LuaMethod("RemoveIgnoreLayer", RemoveIgnoreLayer),
            new LuaMethod("New", _CreateTouchManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Unlike the event wrappers, every field here has a setter, so scripts may assign all
		// three.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("touchManagerObj", get_touchManagerObj, set_touchManagerObj),
			new LuaField("rayCaster", get_rayCaster, set_rayCaster),
			new LuaField("dragRecognizer", get_dragRecognizer, set_dragRecognizer),

			
		};

		LuaScriptMgr.RegisterLib(L, "TouchManager", typeof(TouchManager), methods, fields, typeof(MonoBehaviour));
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTouchManager(IntPtr L)
	{
		// New always raises an error, so Instance is the only way these bindings hand out a
		// TouchManager.
		LuaDLL.luaL_error(L, "TouchManager class does not have a constructor function");
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_touchManagerObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchManager obj = (TouchManager)o;

		if (obj == null)
		{
			// Same error choice as the other getters: a table in slot 1 means an unknown member,
			// and anything else means a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name touchManagerObj");
			else
				LuaDLL.luaL_error(L, "attempt to index touchManagerObj on a nil value");
		}

		LuaScriptMgr.Push(L, obj.touchManagerObj);
		return 1;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rayCaster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchManager obj = (TouchManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name rayCaster");
			else
				LuaDLL.luaL_error(L, "attempt to index rayCaster on a nil value");
		}

		LuaScriptMgr.Push(L, obj.rayCaster);
		return 1;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dragRecognizer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchManager obj = (TouchManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dragRecognizer");
			else
				LuaDLL.luaL_error(L, "attempt to index dragRecognizer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.dragRecognizer);
		return 1;
	}

	

	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_touchManagerObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchManager obj = (TouchManager)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name touchManagerObj");
			else
				LuaDLL.luaL_error(L, "attempt to index touchManagerObj on a nil value");
		}
		

		// The new value is read from slot 3 and must be a GameObject; slot 1 holds the manager
		// being assigned to.
		obj.touchManagerObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	

	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rayCaster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchManager obj = (TouchManager)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name rayCaster");
			else
				LuaDLL.luaL_error(L, "attempt to index rayCaster on a nil value");
		}
		

		// Slot 3 must hold a ScreenRaycaster.
		obj.rayCaster = (ScreenRaycaster)LuaScriptMgr.GetUnityObject(L, 3, typeof(ScreenRaycaster));
		return 0;
	}

	

	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dragRecognizer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TouchManager obj = (TouchManager)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dragRecognizer");
			else
				LuaDLL.luaL_error(L, "attempt to index dragRecognizer on a nil value");
		}
		

		// Slot 3 must hold a DragRecognizer.
		obj.dragRecognizer = (DragRecognizer)LuaScriptMgr.GetUnityObject(L, 3, typeof(DragRecognizer));
		return 0;
	}

	
	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Instance(IntPtr L)
	{
		// Takes no arguments, so a call that passes self fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		TouchManager obj = TouchManager.Instance();
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableDragEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		// The flag in slot 2 is passed straight to EnableDragEvent.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableDragEvent(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddObjectListener(IntPtr L)
	{
		// Four arguments: the manager, the target GameObject, the callback, then the touch type.
		LuaScriptMgr.CheckArgsCount(L, 4);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		System.Action<TouchEvent> arg1 = null;
		// A Lua function gets the delegate that GetHandle made for it. Any other value must
		// already be an Action<TouchEvent> delegate.
		LuaTypes funcType1 = LuaDLL.lua_type(L, 3);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<TouchEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<TouchEvent>));
		}
		else
		{
			arg1 = GetHandle(L, 3).Invoke;
		}

		// The touch type in slot 4 is read as an int and converted to E_TouchType.
		E_TouchType arg2 = (E_TouchType)(int)LuaScriptMgr.GetNetObject(L, 4, typeof(E_TouchType));
		obj.AddObjectListener(arg0, arg1, arg2);
		return 0;
	}

	


	/// <summary>
	/// handleFuncs and handles are parallel lists: the delegate at index i was made for the
	/// function at index i, and GetHandle appends to both together. Nothing in this class removes
	/// entries.
	/// </summary>
	static System.Collections.Generic.List<LuaFunction> handleFuncs = new System.Collections.Generic.List<LuaFunction>();
	static System.Collections.Generic.List<System.Action<TouchEventBase>> handles = new System.Collections.Generic.List<System.Action<TouchEventBase>>();

	/// <summary>
	/// The one delegate that hands events to the Lua function at stackPos, made on its first use,
	/// so that each Remove call removes the delegate that was added for that function. It takes
	/// the event as TouchEventBase, so touch and gesture events share this callback shape; an
	/// object listener is its Invoke, and two delegates on the same method of the same object are
	/// equal.
	/// </summary>
	static System.Action<TouchEventBase> GetHandle(IntPtr L, int stackPos)
	{
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, stackPos);
		// The lookup uses LuaFunction equality through IndexOf; a hit returns the stored delegate
		// instead of making a new one.
		int index = handleFuncs.IndexOf(func);
		if (index >= 0)
		{
			return handles[index];
		}
		// The lambda captures both func and the L of this first call, so every later event is
		// pushed onto that state.
		System.Action<TouchEventBase> handle = (param0) =>
		{
			// BeginPCall gives the stack top; the event is pushed as the single argument, PCall is
			// told one argument, and EndPCall closes the call with that same top.
			int top = func.BeginPCall();
			LuaScriptMgr.PushObject(L, param0);
			func.PCall(top, 1);
			func.EndPCall(top);
		};
		handleFuncs.Add(func);
		handles.Add(handle);
		return handle;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveObjectListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		System.Action<TouchEvent> arg1 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 3);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a function is used as an Action<TouchEvent> as it stands, with
			// no lookup in the handle lists.
			arg1 = (System.Action<TouchEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<TouchEvent>));
		}
		else
		{
			arg1 = GetHandle(L, 3).Invoke;
		}

		E_TouchType arg2 = (E_TouchType)(int)LuaScriptMgr.GetNetObject(L, 4, typeof(E_TouchType));
		obj.RemoveObjectListener(arg0, arg1, arg2);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddTouchEventObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		System.Action<TouchEventBase> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<TouchEventBase>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<TouchEventBase>));
		}
		else
		{
			// Observers take Action<TouchEventBase> directly, so the cached handle is passed
			// without wrapping it in Invoke, and Add and Remove get the same delegate object for
			// the same Lua function.
			arg0 = GetHandle(L, 2);
		}

		obj.AddTouchEventObserver(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveTouchEventObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		System.Action<TouchEventBase> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<TouchEventBase>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<TouchEventBase>));
		}
		else
		{
			// This yields the instance AddTouchEventObserver received for this function whenever
			// GetHandle finds it in the cache.
			arg0 = GetHandle(L, 2);
		}

		obj.RemoveTouchEventObserver(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddGestureEventObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		System.Action<TouchEventBase> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<TouchEventBase>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<TouchEventBase>));
		}
		else
		{
			// Touch and gesture observers share GetHandle's cache, so one Lua function registered
			// for both is backed by a single delegate.
			arg0 = GetHandle(L, 2);
		}

		obj.AddGestureEventObserver(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveGestureEventObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		System.Action<TouchEventBase> arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<TouchEventBase>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<TouchEventBase>));
		}
		else
		{
			arg0 = GetHandle(L, 2);
		}

		obj.RemoveGestureEventObserver(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetIgnoreLayerMask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		// The mask in slot 2 is read through GetNetObject as a LayerMask object, not as a Lua
		// number.
		UnityEngine.LayerMask arg0 = (UnityEngine.LayerMask)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.LayerMask));
		obj.SetIgnoreLayerMask(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddIgnoreLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		// The layer is given by name as a Lua string.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.AddIgnoreLayer(arg0);
		return 0;
	}

	


	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveIgnoreLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TouchManager obj = (TouchManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TouchManager");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemoveIgnoreLayer(arg0);
		return 0;
	}

	



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not a UnityEngine.Object become null through the as cast.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// Unity's overloaded == treats a destroyed object as equal to null, so a destroyed manager
		// compares equal to any non-Unity value; two non-Unity values, both null after the cast,
		// compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
