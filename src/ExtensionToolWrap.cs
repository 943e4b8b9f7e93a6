/*
 * Exposes the static methods of ExtensionTool to Lua scripts as a library table named
 * "ExtensionTool". Register pairs each Lua-visible name with a callback in this class and hands
 * the list to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack by
 * position (index 1 is the first argument), converts them to C# types, calls the matching
 * ExtensionTool method, pushes any result, and returns how many values it left for Lua.
 * ResetTransform and FindChildTransform choose an overload from the argument count and types; any
 * other combination raises a Lua error.
 */
using System;
using LuaInterface;

public class ExtensionToolWrap
{
	/// <summary>
	/// Cached Type of ExtensionTool, set once in the static constructor and returned to Lua by
	/// GetClassType.
	/// </summary>
	private static Type classType;
	static ExtensionToolWrap()
	{
		classType = typeof(ExtensionTool);
	}
	
	/// <summary>
	/// Must run against the Lua state before scripts call ExtensionTool; the names in the array are
	/// the keys Lua uses, so renaming an entry changes the script-facing API.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" is mapped to a callback that only raises an error, so scripts cannot construct an
		// instance; "GetClassType" gives them the Type object instead.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("WriteJson", WriteJson),
			new LuaMethod("ResetTransform", ResetTransform),
			new LuaMethod("SetTweenerMethod", SetTweenerMethod),
			new LuaMethod("AddComponent", AddComponent),
			new LuaMethod("GetComponentInChildren", GetComponentInChildren),
			new LuaMethod("SetLayer", SetLayer),
			new LuaMethod("GameObject_SetActive", GameObject_SetActive),
			new LuaMethod("SetCameraIngoreLayer", SetCameraIngoreLayer),
			new LuaMethod("GetLayerMask", GetLayerMask),
			new LuaMethod("FindGoChildTransform", FindGoChildTransform),
			new LuaMethod("FindGoChild", FindGoChild),
			new LuaMethod("FindChildGo", FindChildGo),
			new LuaMethod("FindChildTransform", FindChildTransform),
			new LuaMethod("FindChildGoOfType", FindChildGoOfType),
			new LuaMethod("New", _CreateExtensionTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "ExtensionTool", regs);
	}


    /// <summary>
    /// Raises a Lua error whenever a script calls ExtensionTool.New.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateExtensionTool(IntPtr L)
    {
        LuaDLL.luaL_error(L, "ExtensionTool class does not have a constructor function");
        return 0;
    }

	/// <summary>
	/// Pushes the cached Type and reports one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	/// <summary>
	/// Takes exactly two arguments: any object, then a string; returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteJson(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		ExtensionTool.WriteJson(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetTransform(IntPtr L)
	{
        // lua_gettop gives the number of arguments passed, which selects the overload below.
        int count = LuaDLL.lua_gettop(L);

        // With one argument the GameObject check runs before the Transform check, so a GameObject
        // always reaches the GameObject overload.
        if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
            ExtensionTool.ResetTransform(arg0);
            return 0;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform)))
        {
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
            ExtensionTool.ResetTransform(arg0);
            return 0;
        }
        else if (count == 2)
        {
            // Two arguments are always read as a GameObject followed by a Transform, without the
            // CheckTypes test used in the one-argument cases.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
            ExtensionTool.ResetTransform(arg0, arg1);
            return 0;
        }

		// Reached for zero or three or more arguments, or a single argument that is neither a
		// GameObject nor a Transform.
		LuaDLL.luaL_error(L, "invalid arguments to method: ExtensionTool.ResetTransform");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTweenerMethod(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UITweener arg0 = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
		// The Lua number is cast to int, which drops any fractional part, so 2.9 becomes 2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        ExtensionTool.SetTweenerMethod(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Returns the Component from ExtensionTool.AddComponent to Lua as the single result; the
	/// second argument must be a type object rather than a type name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Reads the component type from the Lua value at position 2.
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = ExtensionTool.AddComponent(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentInChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = ExtensionTool.GetComponentInChildren(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The layer number is truncated to int the same way as in SetTweenerMethod.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        ExtensionTool.SetLayer(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameObject_SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        ExtensionTool.GameObject_SetActive(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Same argument shape as SetLayer, but the first argument is read as a Camera.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraIngoreLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        ExtensionTool.SetCameraIngoreLayer(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLayerMask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
        // Converts the Lua array at position 1 into an int[] of layer numbers; the mask computed
        // from it is pushed back as one Lua number.
        int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 1);
		int o = ExtensionTool.GetLayerMask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// FindGoChildTransform, FindGoChild and FindChildGo share one pattern: a Unity object and a
	/// name string in, one pushed object out; they differ only in whether a GameObject or a
	/// Transform goes in or comes out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGoChildTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform o = ExtensionTool.FindGoChildTransform(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGoChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = ExtensionTool.FindGoChild(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChildGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = ExtensionTool.FindChildGo(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChildTransform(IntPtr L)
	{
        // Two arguments call the (Transform, string) overload; three add a boolean read from
        // position 3.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            UnityEngine.Transform o = ExtensionTool.FindChildTransform(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3)
        {
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
            UnityEngine.Transform o = ExtensionTool.FindChildTransform(arg0, arg1, arg2);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        
		// Any argument count other than two or three ends here.
		LuaDLL.luaL_error(L, "invalid arguments to method: ExtensionTool.FindChildTransform");
		return 0;
	}

	/// <summary>
	/// Takes only a type, with no parent object, and returns the GameObject found by
	/// ExtensionTool.FindChildGoOfType as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChildGoOfType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		UnityEngine.GameObject o = ExtensionTool.FindChildGoOfType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
