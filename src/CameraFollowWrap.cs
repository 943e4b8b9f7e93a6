/*
 * Exposes the CameraFollow MonoBehaviour to Lua through LuaInterface. Register gathers method
 * callbacks and getter/setter pairs for fields, then hands both to LuaScriptMgr.RegisterLib under
 * the name CameraFollow. Each callback follows the Lua C-function contract: it reads its arguments
 * from the Lua stack of L and returns how many values it pushed back. Instance calls take the
 * receiver at stack index 1 and their arguments from index 2 on, while field setters read the new
 * value at index 3, after the object and the key.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CameraFollowWrap
{
	/// <summary>
	/// Cached once so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(CameraFollow);

	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback; the __eq entry makes Lua's == on two
		// CameraFollow values run Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetCamerLimit", SetCamerLimit),
			new LuaMethod("SetCamerTarget", SetCamerTarget),
			new LuaMethod("SetCameraTargetImmediate", SetCameraTargetImmediate),
			new LuaMethod("SetCamerSmoothStart", SetCamerSmoothStart),
			new LuaMethod("SetCamerSmoothNormal", SetCamerSmoothNormal),
			new LuaMethod("SetCamerDragCDTime", SetCamerDragCDTime),
			new LuaMethod("SetCameraMoveList", SetCameraMoveList),
			new LuaMethod("SetCameraPosition", SetCameraPosition),
			new LuaMethod("ConstrainToMoveArea", ConstrainToMoveArea),
			new LuaMethod("SetDragEnable", SetDragEnable),
			new LuaMethod("New", _CreateCameraFollow),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// One getter and one setter per name; _instance is a static field of CameraFollow, while
		// the other three are read from and written to the object at stack index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("_instance", get__instance, set__instance),
			new LuaField("vec_orgCameraPos", get_vec_orgCameraPos, set_vec_orgCameraPos),
			new LuaField("sensitivity", get_sensitivity, set_sensitivity),
			new LuaField("smoothSpeed", get_smoothSpeed, set_smoothSpeed),
		};

		// MonoBehaviour is named as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "CameraFollow", typeof(CameraFollow), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCameraFollow(IntPtr L)
	{
		// Calling New from Lua always raises an error, so Lua code can only work with CameraFollow
		// objects that already exist, such as the one held in _instance.
		LuaDLL.luaL_error(L, "CameraFollow class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One value is pushed, hence the return of 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__instance(IntPtr L)
	{
		// Static field: the stack is not read, so the same CameraFollow._instance is pushed
		// whatever object the field is looked up on.
		LuaScriptMgr.Push(L, CameraFollow._instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vec_orgCameraPos(IntPtr L)
	{
		// Index 1 holds the indexed value; GetLuaObject maps it back to the C# object it wraps.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollow obj = (CameraFollow)o;

		// A null receiver gets one of two messages: a table at index 1 means the name was looked
		// up on a plain table such as the class table, otherwise the receiver was nil or another
		// non-object value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name vec_orgCameraPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index vec_orgCameraPos on a nil value");
			}
		}

		// luaL_error does not return, so this line runs only when obj is not null.
		LuaScriptMgr.Push(L, obj.vec_orgCameraPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sensitivity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollow obj = (CameraFollow)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sensitivity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sensitivity on a nil value");
			}
		}

		// Same pattern as vec_orgCameraPos, with the float pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.sensitivity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_smoothSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollow obj = (CameraFollow)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name smoothSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index smoothSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.smoothSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__instance(IntPtr L)
	{
		// Index 3 holds the assigned value, after the object at 1 and the key at 2; because the
		// field is static, the object at index 1 is not used.
		CameraFollow._instance = (CameraFollow)LuaScriptMgr.GetUnityObject(L, 3, typeof(CameraFollow));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vec_orgCameraPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollow obj = (CameraFollow)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name vec_orgCameraPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index vec_orgCameraPos on a nil value");
			}
		}

		// The new vector comes from index 3, following the object at 1 and the field name at 2.
		obj.vec_orgCameraPos = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sensitivity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollow obj = (CameraFollow)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sensitivity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sensitivity on a nil value");
			}
		}

		// Lua numbers arrive as double and are narrowed to float, so 0.1 from Lua becomes the
		// nearest float, 0.1f.
		obj.sensitivity = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_smoothSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollow obj = (CameraFollow)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name smoothSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index smoothSpeed on a nil value");
			}
		}

		// Narrowed from double to float like sensitivity above.
		obj.smoothSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamerLimit(IntPtr L)
	{
		// The count includes the receiver, so obj:SetCamerLimit() in Lua passes exactly the one
		// value expected and takes no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The receiver is read from index 1, with the type name passed along for the lookup.
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		obj.SetCamerLimit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamerTarget(IntPtr L)
	{
		// Two values are expected: the receiver and the target GameObject at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.SetCamerTarget(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraTargetImmediate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.SetCameraTargetImmediate(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamerSmoothStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		// The Lua number is narrowed from double to float before the call.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCamerSmoothStart(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamerSmoothNormal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCamerSmoothNormal(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamerDragCDTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCamerDragCDTime(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraMoveList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		// Handed on as a string; what it must contain is decided by
		// CameraFollow.SetCameraMoveList.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetCameraMoveList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		// Same string handling as SetCameraMoveList, passed to SetCameraPosition.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetCameraPosition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstrainToMoveArea(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		// The constrained position is pushed back as a Vector3, so Lua receives one result.
		UnityEngine.Vector3 o = obj.ConstrainToMoveArea(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDragEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraFollow obj = (CameraFollow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CameraFollow");
		// The Lua value at index 2 is read as a boolean.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetDragEnable(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts give null for values that are not Unity objects, and the comparison below
		// uses Unity's overloaded Object equality rather than plain reference equality.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
