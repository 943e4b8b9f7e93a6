/*
 * Exposes BattleUnitActorComponent to Lua. Register builds one table of method callbacks and one
 * table of field getter/setter pairs. It hands both to LuaScriptMgr.RegisterLib under the Lua name
 * BattleUnitActorComponent, with BattleActorComponent passed as the parent type. Every callback
 * takes the raw Lua state and reads its arguments by stack position, with slot 1 holding the
 * instance. It then calls or assigns the matching member, pushes any result, and returns how many
 * values it pushed. Register must run on a state before Lua code can reach these callbacks, and
 * the cached classType is the only state they share.
 */
using System;
using LuaInterface;

public class BattleUnitActorComponentWrap
{
	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(BattleUnitActorComponent);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code uses with the static callback below. New and __eq are
		// listed here too, so construction attempts go to _CreateBattleUnitActorComponent, and
		// __eq, the Lua metamethod name for ==, goes to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("StopTankTrack", StopTankTrack),
			new LuaMethod("StartTankTrack", StartTankTrack),
			new LuaMethod("RotatePaoTa", RotatePaoTa),
			new LuaMethod("StopRotatePaoTa", StopRotatePaoTa),
			new LuaMethod("RotatePaoTaOnFinish", RotatePaoTaOnFinish),
			new LuaMethod("SetRotateProcessEndEventDelegate", SetRotateProcessEndEventDelegate),
			new LuaMethod("SetCurrentAnimationClip", SetCurrentAnimationClip),
			new LuaMethod("IsPlayingCurrentClip", IsPlayingCurrentClip),
			new LuaMethod("EnableAlertAttackIdentifyRange", EnableAlertAttackIdentifyRange),
			new LuaMethod("DisableAlertAttackIdentifyRange", DisableAlertAttackIdentifyRange),
			new LuaMethod("AddIdentifyRange", AddIdentifyRange),
			new LuaMethod("SetAttackRadius", SetAttackRadius),
			new LuaMethod("RemoveIdentifyRange", RemoveIdentifyRange),
			new LuaMethod("EnterAlertRange", EnterAlertRange),
			new LuaMethod("EnterAttackRange", EnterAttackRange),
			new LuaMethod("ExitAlertRange", ExitAlertRange),
			new LuaMethod("ExitAttackRange", ExitAttackRange),
			new LuaMethod("ChangeTexture", ChangeTexture),
			new LuaMethod("New", _CreateBattleUnitActorComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field maps one Lua-visible name to a getter and a setter. The names are spelled
		// exactly as the C# members, agnetProxy included, so Lua scripts must use the same
		// spelling.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("alertColliderObj", get_alertColliderObj, set_alertColliderObj),
			new LuaField("attackColliderObj", get_attackColliderObj, set_attackColliderObj),
			new LuaField("animation", get_animation, set_animation),
			new LuaField("paoTaAnimation", get_paoTaAnimation, set_paoTaAnimation),
			new LuaField("SoldierType", get_SoldierType, set_SoldierType),
			new LuaField("agnetProxy", get_agnetProxy, set_agnetProxy),
			new LuaField("animationController", get_animationController, set_animationController),
		};

		// The last argument passes BattleActorComponent as the parent type for this registration.
		LuaScriptMgr.RegisterLib(L, "BattleUnitActorComponent", typeof(BattleUnitActorComponent), regs, fields, typeof(BattleActorComponent));
	}

	/// <summary>
	/// The attribute lets this static method be handed to the native Lua library as a callback
	/// under ahead-of-time compilation, and every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattleUnitActorComponent(IntPtr L)
	{
		// A call to BattleUnitActorComponent.New from Lua reports this error instead of creating
		// an instance.
		LuaDLL.luaL_error(L, "BattleUnitActorComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// Returns 1 because one value, the Type, was pushed. Every callback here returns the count
		// of results it left on the Lua stack.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_alertColliderObj(IntPtr L)
	{
		// Slot 1 holds the object being indexed, and a null from GetLuaObject gives a null obj,
		// which is the case the next check handles.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			// The error text depends on what slot 1 is: a Lua table gets the unknown-member
			// message, and anything else gets the index-on-nil message. The same check is repeated
			// in every getter and setter below.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name alertColliderObj");
			else
				LuaDLL.luaL_error(L, "attempt to index alertColliderObj on a nil value");
		}

		// Pushes the GameObject reference held by the field. That is one result, so the getter
		// returns 1.
		LuaScriptMgr.Push(L, obj.alertColliderObj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attackColliderObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name attackColliderObj");
			else
				LuaDLL.luaL_error(L, "attempt to index attackColliderObj on a nil value");
		}

		LuaScriptMgr.Push(L, obj.attackColliderObj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_animation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name animation");
			else
				LuaDLL.luaL_error(L, "attempt to index animation on a nil value");
		}

		LuaScriptMgr.Push(L, obj.animation);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_paoTaAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name paoTaAnimation");
			else
				LuaDLL.luaL_error(L, "attempt to index paoTaAnimation on a nil value");
		}

		LuaScriptMgr.Push(L, obj.paoTaAnimation);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoldierType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SoldierType");
			else
				LuaDLL.luaL_error(L, "attempt to index SoldierType on a nil value");
		}

		// SoldierType is an int and reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.SoldierType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_agnetProxy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name agnetProxy");
			else
				LuaDLL.luaL_error(L, "attempt to index agnetProxy on a nil value");
		}

		LuaScriptMgr.Push(L, obj.agnetProxy);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_animationController(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name animationController");
			else
				LuaDLL.luaL_error(L, "attempt to index animationController on a nil value");
		}

		// Uses PushObject, unlike the other getters, which matches the setter reading this field
		// with GetNetObject instead of GetUnityObject.
		LuaScriptMgr.PushObject(L, obj.animationController);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_alertColliderObj(IntPtr L)
	{
		// Setters use the same lookup and error handling as the getters. Only the object in slot 1
		// is checked here, not the value being assigned.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name alertColliderObj");
			else
				LuaDLL.luaL_error(L, "attempt to index alertColliderObj on a nil value");
		}

		// The assigned value is taken from slot 3, with the object in slot 1, and is converted as
		// a UnityEngine.GameObject. Nothing is pushed, so the setter returns 0.
		obj.alertColliderObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attackColliderObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name attackColliderObj");
			else
				LuaDLL.luaL_error(L, "attempt to index attackColliderObj on a nil value");
		}

		obj.attackColliderObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_animation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name animation");
			else
				LuaDLL.luaL_error(L, "attempt to index animation on a nil value");
		}

		obj.animation = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animation));
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_paoTaAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name paoTaAnimation");
			else
				LuaDLL.luaL_error(L, "attempt to index paoTaAnimation on a nil value");
		}

		obj.paoTaAnimation = (UnityEngine.Animation)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animation));
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SoldierType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SoldierType");
			else
				LuaDLL.luaL_error(L, "attempt to index SoldierType on a nil value");
		}

		// The Lua number is cast to int, which truncates toward zero: assigning 3.9 stores 3, and
		// -3.9 stores -3.
		obj.SoldierType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_agnetProxy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name agnetProxy");
			else
				LuaDLL.luaL_error(L, "attempt to index agnetProxy on a nil value");
		}

		// agnetProxy is read through GetUnityObject with its own type, the same way as the
		// GameObject and Animation fields.
		obj.agnetProxy = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObject(L, 3, typeof(BattleUnitActorAgentProxy));
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_animationController(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name animationController");
			else
				LuaDLL.luaL_error(L, "attempt to index animationController on a nil value");
		}

		// Read with GetNetObject as an AnimationSysytem.BattleActorAnimationController, the
		// counterpart of the PushObject used by the getter.
		obj.animationController = (AnimationSysytem.BattleActorAnimationController)LuaScriptMgr.GetNetObject(L, 3, typeof(AnimationSysytem.BattleActorAnimationController));
        return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopTankTrack(IntPtr L)
	{
		// CheckArgsCount counts the instance itself, so 1 here means the method takes no further
		// arguments. The same rule sets the counts in the methods below.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Instance methods read the receiver from slot 1 through GetUnityObjectSelf, which is
		// given the Lua-side type name.
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		obj.StopTankTrack();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartTankTrack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		obj.StartTankTrack();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RotatePaoTa(IntPtr L)
	{
		// Four slots: the instance, two Transforms in slots 2 and 3, and a number in slot 4 that
		// is narrowed from double to float before the call.
		LuaScriptMgr.CheckArgsCount(L, 4);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.RotatePaoTa(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopRotatePaoTa(IntPtr L)
	{
		// Two slots: the instance plus the Transform passed on to StopRotatePaoTa.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.StopRotatePaoTa(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RotatePaoTaOnFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		obj.RotatePaoTaOnFinish();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetRotateProcessEndEventDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
        // Starts as null and is filled by one of the two branches below, depending on whether slot
        // 2 holds a Lua function.
        BattleUnitActorComponent.OnRotateProcessEnd arg0=null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// When slot 2 is not a Lua function, it is fetched as a .NET delegate of type
		// OnRotateProcessEnd.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (BattleUnitActorComponent.OnRotateProcessEnd)LuaScriptMgr.GetNetObject(L, 2, typeof(BattleUnitActorComponent.OnRotateProcessEnd));
		}
		else
		{
			// A Lua function is wrapped in a C# lambda that matches OnRotateProcessEnd's int
			// parameter, so the component can invoke it like any delegate.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (int param0) =>
			{
				// BeginPCall records the stack top, the int argument is pushed, and PCall runs the
				// function with that 1 argument. EndPCall then uses the recorded top to restore
				// the stack. The lambda uses the L captured from this call.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// The delegate is passed on as is. Which branch ran decides whether the component later
		// calls back into a Lua function or into .NET code.
		obj.SetRotateProcessEndEventDelegate(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCurrentAnimationClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		UnityEngine.AnimationClip arg0 = (UnityEngine.AnimationClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AnimationClip));
		obj.SetCurrentAnimationClip(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsPlayingCurrentClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		// The bool result is pushed, so this callback returns 1.
		bool o = obj.IsPlayingCurrentClip();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableAlertAttackIdentifyRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		obj.EnableAlertAttackIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisableAlertAttackIdentifyRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		obj.DisableAlertAttackIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddIdentifyRange(IntPtr L)
	{
		// Takes an int from slot 2 and floats from slots 3 and 4. The int is truncated, so passing
		// 2.5 sends 2.
		LuaScriptMgr.CheckArgsCount(L, 4);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.AddIdentifyRange(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAttackRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		// The radius arrives as a Lua number and is narrowed to float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetAttackRadius(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveIdentifyRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		obj.RemoveIdentifyRange();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterAlertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		// The number in slot 2 is truncated to int. EnterAttackRange, ExitAlertRange and
		// ExitAttackRange read their argument the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterAlertRange(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterAttackRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EnterAttackRange(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ExitAlertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ExitAlertRange(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ExitAttackRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ExitAttackRange(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangeTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorComponent obj = (BattleUnitActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorComponent");
		// ChangeTexture also truncates its slot 2 number to int, so 1.0 and 1.9 both pass 1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeTexture(arg0);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as cast turns any value that is not a UnityEngine.Object into null. So any two such
        // values both become null and the comparison yields true.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // This is UnityEngine.Object's overloaded ==, which also treats a destroyed object as
        // equal to null, rather than a plain reference check.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
