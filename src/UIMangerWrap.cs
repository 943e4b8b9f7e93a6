/*
 * Exposes the UIManger class to Lua by registering static callbacks that move values between the
 * Lua stack and the managed object. Register builds a method table and a field table and hands
 * both to LuaScriptMgr.RegisterLib under the global name "UIManger", with MonoBehaviour named as
 * the base type. Each callback reads its arguments by stack position (slot 1 is the UIManger
 * target for instance members), calls the matching UIManger member, and returns the number of
 * values it pushed back to Lua. Field getters and setters follow the index/newindex layout: slot 1
 * is the object and slot 3 is the assigned value.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UIMangerWrap
{
	/// <summary>
	/// Cached Type pushed by GetClassType, so Lua can pass the managed type to APIs that expect a
	/// System.Type.
	/// </summary>
	private static Type classType = typeof(UIManger);

	/// <summary>
	/// Bound to "New" so that Lua construction attempts raise an error instead of creating a
	/// UIManger. Lua gets an instance through the Instance field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateUIManger(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIManger class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Registers every callback in this class. A name in regs or fields that does not appear here
	/// cannot be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsCurrentUI", IsCurrentUI),
			new LuaMethod("ShowUITab", ShowUITab),
			new LuaMethod("ShowUIWindow", ShowUIWindow),
			new LuaMethod("HideUI", HideUI),
			new LuaMethod("FinishUIWindow", FinishUIWindow),
			new LuaMethod("DestroyUI", DestroyUI),
			new LuaMethod("RemoveUIProperty", RemoveUIProperty),
			new LuaMethod("ClearAllUI", ClearAllUI),
			new LuaMethod("HideAllUI", HideAllUI),
			new LuaMethod("FinishAllUI", FinishAllUI),
			new LuaMethod("GetUIState", GetUIState),
			new LuaMethod("GetProperty", GetProperty),
			new LuaMethod("GetPreUICount", GetPreUICount),
			new LuaMethod("IsUIHasMaskBG", IsUIHasMaskBG),
			new LuaMethod("SetMaskLayerDepth", SetMaskLayerDepth),
			new LuaMethod("New", _CreateUIManger),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Entries with a null setter are read-only from Lua. DefaultUIRoot, CommonUIBac and
		// NoMaskBGUINames are the only fields with a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("pathUIMaskLayer", get_pathUIMaskLayer, null),
			new LuaField("UIDepthStart", get_UIDepthStart, null),
			new LuaField("UIDepthSpace", get_UIDepthSpace, null),
			new LuaField("TopestDepth", get_TopestDepth, null),
			new LuaField("ReconnectDialogDepth", get_ReconnectDialogDepth, null),
			new LuaField("UILoadingDepth", get_UILoadingDepth, null),
			new LuaField("DefaultUIRoot", get_DefaultUIRoot, set_DefaultUIRoot),
			new LuaField("CommonUIBac", get_CommonUIBac, set_CommonUIBac),
			new LuaField("NoMaskBGUINames", get_NoMaskBGUINames, set_NoMaskBGUINames),
			new LuaField("Instance", get_Instance, null),
			new LuaField("activeWidth", get_activeWidth, null),
			new LuaField("activeHeight", get_activeHeight, null),
		};

		LuaScriptMgr.RegisterLib(L, "UIManger", typeof(UIManger), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_pathUIMaskLayer(IntPtr L)
	{
		// Pushes a fixed path literal rather than reading it from UIManger, so the value Lua sees
		// is defined here.
		LuaScriptMgr.Push(L, "UI/Prefab/UIMaskLayer");
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_UIDepthStart(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManger.UIDepthStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_UIDepthSpace(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManger.UIDepthSpace);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_TopestDepth(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManger.TopestDepth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ReconnectDialogDepth(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManger.ReconnectDialogDepth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_UILoadingDepth(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManger.UILoadingDepth);
		return 1;
	}

	/// <summary>
	/// Instance getter pattern: slot 1 must resolve to a UIManger. When it resolves to null, the
	/// error text tells a Lua table (an unknown member looked up on a class table) apart from any
	/// other value, which is reported as indexing nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DefaultUIRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManger obj = (UIManger)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultUIRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultUIRoot on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DefaultUIRoot);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CommonUIBac(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManger obj = (UIManger)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CommonUIBac");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CommonUIBac on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CommonUIBac);
		return 1;
	}

	/// <summary>
	/// The static string array is pushed as a Lua array, so Lua reads it without an instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_NoMaskBGUINames(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, UIManger.NoMaskBGUINames);
		return 1;
	}

	/// <summary>
	/// Static accessor, needing no object in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIManger.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_activeWidth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManger obj = (UIManger)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activeWidth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activeWidth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.activeWidth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_activeHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManger obj = (UIManger)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activeHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activeHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.activeHeight);
		return 1;
	}

	/// <summary>
	/// Setter pattern: after the same slot-1 check, the value in slot 3 is read as a UIRoot through
	/// GetUnityObject and assigned to the instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_DefaultUIRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManger obj = (UIManger)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultUIRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultUIRoot on a nil value");
			}
		}

		obj.DefaultUIRoot = (UIRoot)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIRoot));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CommonUIBac(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIManger obj = (UIManger)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CommonUIBac");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CommonUIBac on a nil value");
			}
		}

		// Slot 3 is read as a GameObject and replaces the current CommonUIBac reference.
		obj.CommonUIBac = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Replaces the whole static array with the string array found in slot 3. Slot 1 is not
	/// checked, so assigning through either an instance or the class table has the same effect.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_NoMaskBGUINames(IntPtr L)
	{
		UIManger.NoMaskBGUINames = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance methods expect colon-call syntax. The argument count includes self, so
	/// ui:IsCurrentUI("Bag") passes the check for 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsCurrentUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsCurrentUI(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowUITab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowUITab(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Picks the overload from the stack size instead of CheckArgsCount, because ShowUIWindow takes
	/// either a name alone or a name plus a GameObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowUIWindow(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Example: ui:ShowUIWindow("Shop") puts self and "Shop" on the stack, so the count is 2
		// and the one-argument overload runs. ui:ShowUIWindow("Shop", go) gives a count of 3.
		if (count == 2)
		{
			UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			GameObjProperty o = obj.ShowUIWindow(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// Slot 3 is converted as a GameObject and passed as the second argument of the
			// two-argument overload.
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			GameObjProperty o = obj.ShowUIWindow(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other stack size, for example a dot call with no self, ends here.
			LuaDLL.luaL_error(L, "invalid arguments to method: UIManger.ShowUIWindow");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int HideUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.HideUI(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FinishUIWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.FinishUIWindow(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int DestroyUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DestroyUI(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int RemoveUIProperty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemoveUIProperty(arg0);
		return 0;
	}

	/// <summary>
	/// ClearAllUI, HideAllUI and FinishAllUI take only self, so the count check is 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ClearAllUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		obj.ClearAllUI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int HideAllUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		obj.HideAllUI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FinishAllUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		obj.FinishAllUI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetUIState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The UIWindowsState value returned by UIManger is pushed back to Lua through Push.
		UIWindowsState o = obj.GetUIState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The GameObjProperty result is pushed with PushObject, so Lua receives it as a managed object
	/// reference.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetProperty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		GameObjProperty o = obj.GetProperty(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetPreUICount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.GetPreUICount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static member: called with dot syntax, and the UI name is in slot 1 because there is no
	/// self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsUIHasMaskBG(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = UIManger.IsUIHasMaskBG(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMaskLayerDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIManger obj = (UIManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIManger");
		// The Lua number is cast to int, which truncates toward zero, so 3.7 becomes depth 3 and
		// -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetMaskLayerDepth(arg0);
		return 0;
	}

	/// <summary>
	/// Backs Lua's == for UIManger values. Both sides are converted with as UnityEngine.Object and
	/// compared with Unity's overloaded ==, so a destroyed object compares equal to null. Two
	/// values that are not Unity objects both convert to null and compare equal.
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
