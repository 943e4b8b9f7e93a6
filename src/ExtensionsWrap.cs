/*
 * Exposes the static helpers of Extensions to Lua scripts as a global library table named
 * "Extensions". Register pairs each Lua-visible name with a callback and hands the table to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack by 1-based
 * position and converts them to Unity or .NET types. It then calls the matching Extensions method,
 * pushes any result and returns how many values it pushed. The Mouse* callbacks accept either a
 * .NET delegate or a Lua function, wrapping a Lua function in a delegate that calls back into the
 * same Lua state when the event fires.
 */
using System;
using LuaInterface;

public class ExtensionsWrap
{
	/// <summary>
	/// Cached once per process and handed back by GetClassType, so scripts can obtain the Type
	/// object for Extensions without reflection on the Lua side.
	/// </summary>
	private static Type classType = typeof(Extensions);

	/// <summary>
	/// Must run against a Lua state before any script calls Extensions.*; until then the table does
	/// not exist in that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua sees, and it normally matches the wrapped C#
		// method name. "New" and "GetClassType" are the two entries that map to wrapper-only
		// callbacks rather than Extensions methods.
		LuaMethod[] regs = new LuaMethod[]
		{			
			new LuaMethod("FindChild", FindChild),			
			new LuaMethod("FindAllChildWithComponent", FindAllChildWithComponent),			
			new LuaMethod("Layer", Layer),			
			new LuaMethod("MouseClick", MouseClick),			
			new LuaMethod("MousePress", MousePress),			
			new LuaMethod("MouseUP", MouseUP),			
			new LuaMethod("MouseLongPress", MouseLongPress),			
			new LuaMethod("MouseDrag", MouseDrag),			
			new LuaMethod("MouseTooltip", MouseTooltip),			
			new LuaMethod("IsParent", IsParent),			
			new LuaMethod("Restart", Restart),			
			new LuaMethod("NGUIToScreen", NGUIToScreen),			
			new LuaMethod("ScreenToNGUI", ScreenToNGUI),			
			new LuaMethod("GetRelativePositon", GetRelativePositon),			
			new LuaMethod("WorldToScreen", WorldToScreen),			
			new LuaMethod("ScreenToWorld", ScreenToWorld),			
			new LuaMethod("WorldToNGUI", WorldToNGUI),			
			new LuaMethod("NGUIToWorld", NGUIToWorld),			
			new LuaMethod("RelativeToUIRoot", RelativeToUIRoot),			
			new LuaMethod("IdentityTransform", IdentityTransform),			
			new LuaMethod("AdjustPanelDepth", AdjustPanelDepth),			
			new LuaMethod("GetCross", GetCross),			
			new LuaMethod("IsPointInMatrix", IsPointInMatrix),			
			new LuaMethod("IsScreenLeft", IsScreenLeft),			
			new LuaMethod("IsScreenRight", IsScreenRight),			
			new LuaMethod("IsScreenTop", IsScreenTop),			
			new LuaMethod("IsScreenBottom", IsScreenBottom),			
			new LuaMethod("ClampByNGUI", ClampByNGUI),			
			new LuaMethod("HotTo", HotTo),			
			new LuaMethod("New",_CreateExtensions),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Publishes every entry of regs as a field of the "Extensions" table, so adding a binding
		// means both writing the callback and adding a line to regs.
		LuaScriptMgr.RegisterLib(L, "Extensions", regs);
	}

	/// <summary>
	/// Marks the static method as a callback invoked from native Lua code, which ahead-of-time
	/// compiled platforms need to marshal it as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateExtensions(IntPtr L)
	{
		// Any script calling Extensions.New gets a Lua error instead of an object; return 0 tells
		// Lua no values were pushed.
		LuaDLL.luaL_error(L, "Extensions class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One value is pushed, so the callback returns 1; the return count must always equal the
		// number of pushes.
		LuaScriptMgr.Push(L,classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChild(IntPtr L)
	{
		// The argument count is validated against 2 before any stack read, so a call with the
		// wrong count fails before indexes 1 and 2 are touched.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Stack index 1 is the first Lua argument; the object is converted to a Transform, which
		// is also the receiver of the Extensions method.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// The found GameObject is pushed as one result even if the lookup yields no object.
		UnityEngine.GameObject o = Extensions.FindChild(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindAllChildWithComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform[] o = Extensions.FindAllChildWithComponent(arg0,arg1);
		// PushArray pushes the whole Transform array as a single Lua value, which is why the
		// callback still returns 1.
		LuaScriptMgr.PushArray(L,o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Layer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetNumber yields a double, and the cast truncates toward zero, so a script passing 3.7
		// gets layer 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Extensions.Layer(arg0,arg1);
		// Returns 0 because Extensions.Layer produces nothing for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		EventHandler<UIEventArgs> arg1 = null;
		// The Lua type of argument 2 decides how the handler is built: a Lua function is wrapped,
		// anything else is read as an existing .NET EventHandler object.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		 {
			 // This path expects a delegate object that was already pushed from .NET, not a Lua
			 // closure.
			 arg1 = (EventHandler<UIEventArgs>)LuaScriptMgr.GetNetObject(L, 2, typeof(EventHandler<UIEventArgs>));
		 }
		 else
		 {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);			
			// The lambda captures L and func and runs later, when the event fires, so it calls
			// back into the same Lua state that registered it.
			arg1 = new EventHandler<UIEventArgs>((param0,param1)=>{
				            // BeginPCall pushes the function and records the stack top, which
				            // EndPCall uses to restore the stack afterwards.
				            int top = func.BeginPCall();
				            // Sender goes through PushVarObject and the event args through
				            // PushObject, so the Lua function receives them as its two parameters
				            // in that order.
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            // PCall with 2 runs the function with the two values just pushed;
				            // EndPCall must follow to drop any results and keep the stack
				            // balanced.
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		// The created UIMouseClick is returned to Lua so scripts can keep a handle to the
		// listener.
		UIMouseClick o = Extensions.MouseClick(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MousePress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		EventHandler<MousePressArgs> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Same conversion rule as MouseClick, but the handler type is
		// EventHandler<MousePressArgs>, so the args object pushed to Lua is a MousePressArgs.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		 {
			 arg1 = (EventHandler<MousePressArgs>)LuaScriptMgr.GetNetObject(L, 2, typeof(EventHandler<MousePressArgs>));
		 }
		 else
		 {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);			
			arg1 = new EventHandler<MousePressArgs>((param0,param1)=>{
				            int top = func.BeginPCall();
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		// The returned UIMousePress is pushed as the single result.
		UIMousePress o = Extensions.MousePress(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseUP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		EventHandler<MousePressArgs> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// MouseUP reuses the MousePressArgs handler type, so scripts receive the same args shape
		// as for MousePress.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		 {
			 arg1 = (EventHandler<MousePressArgs>)LuaScriptMgr.GetNetObject(L, 2, typeof(EventHandler<MousePressArgs>));
		 }
		 else
		 {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);			
			arg1 = new EventHandler<MousePressArgs>((param0,param1)=>{
				            int top = func.BeginPCall();
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		UIMouseUP o = Extensions.MouseUP(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseLongPress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		EventHandler<UIEventArgs> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Long press uses the plain UIEventArgs handler, like MouseClick.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		 {
			 arg1 = (EventHandler<UIEventArgs>)LuaScriptMgr.GetNetObject(L, 2, typeof(EventHandler<UIEventArgs>));
		 }
		 else
		 {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);			
			arg1 = new EventHandler<UIEventArgs>((param0,param1)=>{
				            int top = func.BeginPCall();
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		UIMouseLongPress o = Extensions.MouseLongPress(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseDrag(IntPtr L)
	{
		// MouseDrag takes three arguments: the component plus two handlers at positions 2 and 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		EventHandler<UIEventArgs> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		 {
			 arg1 = (EventHandler<UIEventArgs>)LuaScriptMgr.GetNetObject(L, 2, typeof(EventHandler<UIEventArgs>));
		 }
		 else
		 {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);			
			arg1 = new EventHandler<UIEventArgs>((param0,param1)=>{
				            int top = func.BeginPCall();
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		// The second handler is converted independently with the same rule, so one can be a Lua
		// function while the other is a .NET delegate.
		EventHandler<UIEventArgs> arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		 {
			 arg2 = (EventHandler<UIEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(EventHandler<UIEventArgs>));
		 }
		 else
		 {
			// This func is a separate local scoped to the else block, so each wrapper captures its
			// own Lua function.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);			
			arg2 = new EventHandler<UIEventArgs>((param0,param1)=>{
				            int top = func.BeginPCall();
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		// Both handlers are passed in stack order, position 2 first and position 3 second.
		UIMouseDrag o = Extensions.MouseDrag(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseTooltip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		EventHandler<MouseTooltipArgs> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// The tooltip handler receives MouseTooltipArgs, so Lua sees that args type as its second
		// parameter.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		 {
			 arg1 = (EventHandler<MouseTooltipArgs>)LuaScriptMgr.GetNetObject(L, 2, typeof(EventHandler<MouseTooltipArgs>));
		 }
		 else
		 {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);			
			arg1 = new EventHandler<MouseTooltipArgs>((param0,param1)=>{
				            int top = func.BeginPCall();
				            LuaScriptMgr.PushVarObject(L, param0);
 				            LuaScriptMgr.PushObject(L, param1);
				            func.PCall(top, 2);			
				            func.EndPCall(top);
		            });
		
		}

		UIMouseTooltip o = Extensions.MouseTooltip(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// The result is pushed as a single value for Lua.
		var ret = Extensions.IsParent(arg0,arg1);
		LuaScriptMgr.Push(L,ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Restart(IntPtr L)
	{
		// Restart resolves a C# overload at run time from the argument count and, for one
		// argument, the argument's type.
		int count = LuaDLL.lua_gettop(L);

		// Single-argument checks run in order ParticleSystem, Animator, Animation, and the first
		// type that matches wins.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.ParticleSystem)))
		{
			// GetLuaObject is used here because CheckTypes already confirmed the type.
			UnityEngine.ParticleSystem arg0=(UnityEngine.ParticleSystem)LuaScriptMgr.GetLuaObject(L, 1);
			
			Extensions.Restart(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Animator)))
		{
			UnityEngine.Animator arg0=(UnityEngine.Animator)LuaScriptMgr.GetLuaObject(L, 1);
			
			Extensions.Restart(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Animation)))
		{
			UnityEngine.Animation arg0=(UnityEngine.Animation)LuaScriptMgr.GetLuaObject(L, 1);
			
			Extensions.Restart(arg0);
			return 0;
		}
		else if (count == 2)
		{
			UnityEngine.TrailRenderer arg0 = (UnityEngine.TrailRenderer)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.TrailRenderer));
			UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
			Extensions.Restart(arg0,arg1);
			return 0;
		}
		// Reached for zero arguments, three or more, or a single argument of none of the three
		// types.
		LuaDLL.luaL_error(L, "invalid arguments to method: Extensions.Restart");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NGUIToScreen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is read as a Vector3 and the converted Vector3 is pushed back.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 o = Extensions.NGUIToScreen(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenToNGUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 o = Extensions.ScreenToNGUI(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRelativePositon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Argument order here is the position first and the Transform second.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Vector3 o = Extensions.GetRelativePositon(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldToScreen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Camera comes first and the point second; WorldToNGUI and NGUIToWorld take the reverse
		// order.
		UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = Extensions.WorldToScreen(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenToWorld(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = Extensions.ScreenToWorld(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WorldToNGUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		// Point first, then Camera, unlike WorldToScreen and ScreenToWorld.
		UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Camera));
		UnityEngine.Vector3 o = Extensions.WorldToNGUI(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NGUIToWorld(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Camera));
		UnityEngine.Vector3 o = Extensions.NGUIToWorld(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelativeToUIRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		// Takes only a Transform and pushes a Vector3.
		UnityEngine.Vector3 o = Extensions.RelativeToUIRoot(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IdentityTransform(IntPtr L)
	{
		// Overload chosen purely by count: 3 arguments select the bool variant, and 4 insert a
		// Vector3 before the bool.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			Extensions.IdentityTransform(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
			Extensions.IdentityTransform(arg0,arg1,arg2,arg3);
			return 0;
		}
		// Any other count raises a Lua error naming the method.
		LuaDLL.luaL_error(L, "invalid arguments to method: Extensions.IdentityTransform");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustPanelDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIPanel arg0 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIPanel));
		// The Lua number is truncated to int as in Layer, so fractional depths lose their
		// fraction.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Extensions.AdjustPanelDepth(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCross(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		// The float result reaches Lua as an ordinary number.
		float o = Extensions.GetCross(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPointInMatrix(IntPtr L)
	{
		// All five arguments are read as Vector3 in stack order and forwarded unchanged.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 4);
		UnityEngine.Vector3 arg4 = LuaScriptMgr.GetVector3(L, 5);
		var ret = Extensions.IsPointInMatrix(arg0,arg1,arg2,arg3,arg4);
		LuaScriptMgr.Push(L,ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsScreenLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		// The four IsScreen* callbacks share this shape: one Vector3 in, one pushed result out.
		var ret = Extensions.IsScreenLeft(arg0);
		LuaScriptMgr.Push(L,ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsScreenRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		var ret = Extensions.IsScreenRight(arg0);
		LuaScriptMgr.Push(L,ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsScreenTop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		var ret = Extensions.IsScreenTop(arg0);
		LuaScriptMgr.Push(L,ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsScreenBottom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		var ret = Extensions.IsScreenBottom(arg0);
		LuaScriptMgr.Push(L,ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClampByNGUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		// Returns nothing to Lua; any effect is on the Transform passed in.
		Extensions.ClampByNGUI(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HotTo(IntPtr L)
	{
		// The five arguments are Transform, a number, a TweenParms object, a string and a Vector3,
		// in that order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		// The double from Lua is narrowed to float before being forwarded.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// TweenParms must already be a .NET object on the stack; unlike the Mouse* handlers, no
		// Lua value is converted into one here.
		Holoville.HOTween.TweenParms arg2 = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.TweenParms));
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		UnityEngine.Vector3 arg4 = LuaScriptMgr.GetVector3(L, 5);
		// Nothing is pushed, so the call yields no value in Lua.
		Extensions.HotTo(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}
}
