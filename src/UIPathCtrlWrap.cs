/*
 * Exposes a UIPathCtrl component to Lua scripts. Register builds one table of method bindings and
 * one of field getter/setter pairs, then hands both to LuaScriptMgr.RegisterLib under the Lua name
 * UIPathCtrl with MonoBehaviour as the base type. Each binding is a static callback that receives
 * the Lua state, reads its inputs from fixed stack slots, calls or touches the matching component
 * member, and returns how many values it pushed back. Field accessors take the target from slot 1
 * and raise a Lua error when no object is found there, while method bindings first check the exact
 * argument count.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class UIPathCtrlWrap
{
	public UIPathCtrlWrap()
	{
	}

	/// <summary>
	/// Cached once so that GetClassType can push the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(UIPathCtrl);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback; New goes to a callback that only raises an
		// error, and __eq routes Lua's == between two wrapped values to Lua_Eq.
		LuaMethod[] a = new LuaMethod[]
		{
new LuaMethod("Awake", Awake),
new LuaMethod("Update", Update),
new LuaMethod("OnDestroy", OnDestroy),
new LuaMethod("SetPathInfo", SetPathInfo),
new LuaMethod("ClearPathPoint", ClearPathPoint),
new LuaMethod("ResizePointList", ResizePointList),
new LuaMethod("ChangeBezier", ChangeBezier),
new LuaMethod("New", _CreateUIPathCtrl),
new LuaMethod("GetClassType", GetClassType),
new LuaMethod("__eq", Lua_Eq),
		};
		// Every entry pairs a getter with a setter, so each of these seven fields is both readable
		// and writable from Lua.
		LuaField[] b = new LuaField[]
		{
new LuaField("m_pointCount", get_m_pointCount, set_m_pointCount),
new LuaField("m_hSliderValue0", get_m_hSliderValue0, set_m_hSliderValue0),
new LuaField("m_hSliderValue1", get_m_hSliderValue1, set_m_hSliderValue1),
new LuaField("m_PoolParent", get_m_PoolParent, set_m_PoolParent),
new LuaField("m_sourcePoint", get_m_sourcePoint, set_m_sourcePoint),
new LuaField("m_destPoint", get_m_destPoint, set_m_destPoint),
new LuaField("m_gameObjList", get_m_gameObjList, set_m_gameObjList),
		};
		
		LuaScriptMgr.RegisterLib(L, "UIPathCtrl", typeof(UIPathCtrl), a, b, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIPathCtrl(IntPtr L)
	{
		// The component cannot be created with New from Lua, so the call raises a Lua error
		// instead of producing an instance.
		LuaDLL.luaL_error(L, "UIPathCtrl class does not have a constructor function");
		// Zero results are pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// One result, the Type pushed above.
		return 1;
	}

	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_pointCount(IntPtr L)
	{
		// Slot 1 holds the object being indexed, and a null result means no C# object was found
		// for that Lua value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			// The message depends on the Lua type of slot 1: a table with no C# object behind it
			// reports an unknown member, and any other value, such as nil, reports indexing a nil
			// value. Every getter and setter below repeats this check with its own field name.
			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_pointCount");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_pointCount on a nil value");
            }
		}

		// The field value is pushed, and the return of 1 tells Lua that one result is on the
		// stack.
		LuaScriptMgr.Push(L, v.m_pointCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_hSliderValue0(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_hSliderValue0");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_hSliderValue0 on a nil value");
            }
		}

		LuaScriptMgr.Push(L, v.m_hSliderValue0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_hSliderValue1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_hSliderValue1");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_hSliderValue1 on a nil value");
            }
		}

		LuaScriptMgr.Push(L, v.m_hSliderValue1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_PoolParent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_PoolParent");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_PoolParent on a nil value");
            }
		}

		// The cast to UnityEngine.Object selects the Push overload for Unity objects rather than a
		// general one.
		LuaScriptMgr.Push(L, (UnityEngine.Object)v.m_PoolParent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_sourcePoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_sourcePoint");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_sourcePoint on a nil value");
            }
		}

		LuaScriptMgr.Push(L, v.m_sourcePoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_destPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_destPoint");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_destPoint on a nil value");
            }
		}

		// The Vector3 field is pushed through the same Push call used for the numeric fields.
		LuaScriptMgr.Push(L, v.m_destPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_gameObjList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_gameObjList");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_gameObjList on a nil value");
            }
		}

		// PushObject is used because the list is a plain .NET object, not a Unity object, number
		// or vector.
		LuaScriptMgr.PushObject(L, v.m_gameObjList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_pointCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_pointCount");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_pointCount on a nil value");
            }
		}
		// Setters take the new value from slot 3 and leave slot 2 unread. The (int) cast truncates
		// toward zero, so a Lua value of 3.7 stores 3.
		v.m_pointCount = (int)LuaScriptMgr.GetNumber(L, 3);
		// Setters push nothing back.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_hSliderValue0(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_hSliderValue0");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_hSliderValue0 on a nil value");
            }
		}
		// The number is narrowed to float before it is stored.
		v.m_hSliderValue0 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_hSliderValue1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_hSliderValue1");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_hSliderValue1 on a nil value");
            }
		}
		v.m_hSliderValue1 = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_PoolParent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_PoolParent");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_PoolParent on a nil value");
            }
		}
		// GetUnityObject is asked for a GameObject, and its result is cast to that type before
		// assignment.
		v.m_PoolParent = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_sourcePoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_sourcePoint");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_sourcePoint on a nil value");
            }
		}
		// GetVector3 converts the Lua value in slot 3 into a Vector3 struct, which is then stored
		// in the field.
		v.m_sourcePoint = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_destPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_destPoint");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_destPoint on a nil value");
            }
		}
		v.m_destPoint = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_gameObjList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPathCtrl v = (UIPathCtrl)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) 
            {
                LuaDLL.luaL_error(L, "unknown member name m_gameObjList");
            } 
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_gameObjList on a nil value");
            }
		}
		// GetNetObject is given the exact list type, so a Lua value is read as a List of
		// GameObject before assignment.
		v.m_gameObjList = (List<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<UnityEngine.GameObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		// One argument means only the object itself, as passed by the colon call syntax; any other
		// count fails this check before the object is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Reads the component from slot 1, passing the class name along with the lookup.
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		// Calls the lifecycle method directly, in addition to any call the engine makes.
		obj.Awake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		obj.OnDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPathInfo(IntPtr L)
	{
		// Six slots hold the object itself plus five path parameters, read from slots 2 to 6 in
		// the same order SetPathInfo takes them.
		LuaScriptMgr.CheckArgsCount(L, 6);
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		// Slot 2 is truncated to an int, in the same way as the m_pointCount setter.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		// Slots 5 and 6 are each narrowed to float.
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		// The decoded values are passed positionally, so reordering the reads above changes which
		// parameter each Lua argument reaches.
		obj.SetPathInfo(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearPathPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		// Returns nothing to Lua; any change happens inside the component.
		obj.ClearPathPoint();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResizePointList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		obj.ResizePointList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeBezier(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIPathCtrl obj = (UIPathCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPathCtrl");
		obj.ChangeBezier();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a Unity object, instead of throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded == operator. Two arguments that are not Unity
		// objects both become null, so they compare equal and true is returned.
		bool o = obj1 == obj2;
		// The boolean result is the single value returned to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
