/*
 * Exposes UIModelExhibition to Lua by registering two methods and two string fields under the
 * global name "UIModelExhibition", with MonoBehaviour as the base. The field callbacks read the
 * target from slot 1 and, for setters, the new value from slot 3. The method callbacks check the
 * argument count, including self, before converting each slot. Every callback returns the number
 * of values it pushed.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UIModelExhibitionWrap
{
	/// <summary>
	/// Type pushed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(UIModelExhibition);

	/// <summary>
	/// Bound to "New" so that Lua construction attempts raise an error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateUIModelExhibition(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIModelExhibition class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateModel", CreateModel),
			new LuaMethod("SetModelTransMat", SetModelTransMat),
			new LuaMethod("New", _CreateUIModelExhibition),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("m_modelPath", get_m_modelPath, set_m_modelPath),
			new LuaField("m_defaultAnimation", get_m_defaultAnimation, set_m_defaultAnimation),
		};

		LuaScriptMgr.RegisterLib(L, "UIModelExhibition", typeof(UIModelExhibition), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// If slot 1 does not resolve to a UIModelExhibition, the error reports a table lookup or a nil
	/// index depending on the Lua type in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_m_modelPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIModelExhibition obj = (UIModelExhibition)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_modelPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_modelPath on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_modelPath);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_m_defaultAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIModelExhibition obj = (UIModelExhibition)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_defaultAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_defaultAnimation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_defaultAnimation);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_m_modelPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIModelExhibition obj = (UIModelExhibition)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_modelPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_modelPath on a nil value");
			}
		}

		// Slot 3 is read as a string and overwrites the model path stored on the instance.
		obj.m_modelPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_m_defaultAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIModelExhibition obj = (UIModelExhibition)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_defaultAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_defaultAnimation on a nil value");
			}
		}

		// Slot 3 is read as a string and becomes the instance's default animation name.
		obj.m_defaultAnimation = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects a colon call with three arguments: two strings from slots 2 and 3 and a number from
	/// slot 4, which is narrowed from double to float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIModelExhibition obj = (UIModelExhibition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIModelExhibition");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.CreateModel(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Each of slots 2 to 4 is converted to a Vector3 and passed in that order to SetModelTransMat.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetModelTransMat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIModelExhibition obj = (UIModelExhibition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIModelExhibition");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		obj.SetModelTransMat(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Lua == handler using Unity's object equality. Values that are not UnityEngine.Object become
	/// null and so compare equal.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
