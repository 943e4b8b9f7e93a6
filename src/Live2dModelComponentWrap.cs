/*
 * Exposes a Unity component to Lua through the LuaInterface bridge. Register builds tables of
 * method and field callbacks and hands them to LuaScriptMgr.RegisterLib under the name
 * "Live2dModelComponent", with MonoBehaviour as the base type. Each callback reads its arguments
 * from the Lua stack by position, calls the matching member on the component, pushes any result
 * and returns how many values it pushed. Field accessors find the instance in stack slot 1, and
 * setters read the new value from slot 3. Lua cannot construct the component, because New only
 * raises an error.
 */
using System;
using LuaInterface;

public class Live2dModelComponentWrap
{
	/// <summary>
	/// Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(Live2dModelComponent);

	public static void Register(IntPtr L)
	{
		// Each name in regs becomes callable from Lua; "__eq" is the metamethod Lua uses for ==,
		// so comparisons go to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetMotion", SetMotion),
			new LuaMethod("SetForceMotion", SetForceMotion),
			new LuaMethod("InitData", InitData),
			new LuaMethod("New", _CreateLive2dModelComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each LuaField pairs a getter with a setter, so both fields here can be read and written
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("textureFiles", get_textureFiles, set_textureFiles),
			new LuaField("m_curMotionName", get_m_curMotionName, set_m_curMotionName),
		};

		LuaScriptMgr.RegisterLib(L, "Live2dModelComponent", typeof(Live2dModelComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLive2dModelComponent(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the return 0 below is not
		// reached.
		LuaDLL.luaL_error(L, "Live2dModelComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textureFiles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Live2dModelComponent obj = (Live2dModelComponent)o;

		// A null instance means slot 1 did not yield a component. The message depends on the Lua
		// type: a table suggests a wrong member name, and anything else, such as nil, is reported
		// as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureFiles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureFiles on a nil value");
			}
		}

		// The Texture2D array is pushed as an array value, not as a single object.
		LuaScriptMgr.PushArray(L, obj.textureFiles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_curMotionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Live2dModelComponent obj = (Live2dModelComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_curMotionName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_curMotionName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_curMotionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textureFiles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Live2dModelComponent obj = (Live2dModelComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureFiles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureFiles on a nil value");
			}
		}

        // The new array is read from slot 3, after the object in slot 1 and the field key in slot
        // 2.
        obj.textureFiles = LuaScriptMgr.GetArrayObject<UnityEngine.Texture2D>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_curMotionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Live2dModelComponent obj = (Live2dModelComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_curMotionName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_curMotionName on a nil value");
			}
		}

		// The motion name is read as a string from slot 3.
		obj.m_curMotionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMotion(IntPtr L)
	{
		// The count includes self, so a call such as obj:SetMotion("idle") puts obj in slot 1 and
		// "idle" in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Live2dModelComponent obj = (Live2dModelComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Live2dModelComponent");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetMotion(key);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetForceMotion(IntPtr L)
	{
		// Same stack layout as SetMotion; only the called method differs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Live2dModelComponent obj = (Live2dModelComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Live2dModelComponent");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetForceMotion(key);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitData(IntPtr L)
	{
		// Self plus three strings gives four slots, and the strings are passed on in slot order 2,
		// 3, 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Live2dModelComponent obj = (Live2dModelComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Live2dModelComponent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.InitData(arg0, arg1, arg2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both sides are compared as UnityEngine.Object, so Unity's overloaded == applies. A value
		// that is not a Unity object becomes null through `as`, and two such values compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
