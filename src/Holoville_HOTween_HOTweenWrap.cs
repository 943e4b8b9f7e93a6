/// <summary>
/// Exposes the static tweening API of Holoville.HOTween.HOTween to Lua scripts. Register builds a
/// table of callable entries and a table of readable or writable fields, then hands both to
/// LuaScriptMgr.RegisterLib under the full type name. Apart from Register and the empty
/// constructor, each method is a Lua C-function callback: it reads its arguments from the Lua
/// stack, converts them to .NET values, calls the matching static HOTween member, pushes any result
/// and returns how many values it pushed. Overloaded HOTween methods are resolved here at call
/// time, first by the argument count from lua_gettop and then, where several overloads share a
/// count, by a chain of CheckTypes tests whose order decides which overload wins. The only state
/// kept is the cached type object; all tween state lives in HOTween, and Register must run on a Lua
/// state before script can reach any callback.
/// </summary>
public class Holoville_HOTween_HOTweenWrap
{
	/// <summary>
	/// Instances hold no data and Register is static, so registration never needs an object of this
	/// class.
	/// </summary>
	public Holoville_HOTween_HOTweenWrap()
	{
	}

	/// <summary>
	/// The Type of the wrapped class is cached once; GetClassType pushes this same object, so Lua
	/// receives the HOTween type rather than the wrapper's own type.
	/// </summary>
	private static System.Type classType = typeof(Holoville.HOTween.HOTween);

	public static void Register(System.IntPtr L)
	{
		// Method table in which each entry binds a Lua-visible name to a callback below. Besides
		// HOTween's own statics it adds New, which only raises an error, GetClassType, and __eq,
		// the standard Lua key for the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("To", To),
			new LuaMethod("From", From),
			new LuaMethod("Punch", Punch),
			new LuaMethod("Shake", Shake),
			new LuaMethod("EnableOverwriteManager", EnableOverwriteManager),
			new LuaMethod("DisableOverwriteManager", DisableOverwriteManager),
			new LuaMethod("Pause", Pause),
			new LuaMethod("Play", Play),
			new LuaMethod("PlayForward", PlayForward),
			new LuaMethod("PlayBackwards", PlayBackwards),
			new LuaMethod("Rewind", Rewind),
			new LuaMethod("Restart", Restart),
			new LuaMethod("Reverse", Reverse),
			new LuaMethod("Complete", Complete),
			new LuaMethod("Kill", Kill),
			new LuaMethod("GetTweensById", GetTweensById),
			new LuaMethod("GetTweensByIntId", GetTweensByIntId),
			new LuaMethod("GetTweenersByTarget", GetTweenersByTarget),
			new LuaMethod("IsTweening", IsTweening),
			new LuaMethod("IsLinkedTo", IsLinkedTo),
			new LuaMethod("GetTweenInfos", GetTweenInfos),
			new LuaMethod("New", _CreateHoloville_HOTween_HOTween),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Field table pairing each getter with a setter. VERSION, AUTHOR and totTweens have a null
		// setter, so only reading them is wired up; the other eight fields can be read and
		// assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("VERSION", get_VERSION, null),
			new LuaField("AUTHOR", get_AUTHOR, null),
			new LuaField("defUpdateType", get_defUpdateType, set_defUpdateType),
			new LuaField("defTimeScale", get_defTimeScale, set_defTimeScale),
			new LuaField("defEaseType", get_defEaseType, set_defEaseType),
			new LuaField("defEaseOvershootOrAmplitude", get_defEaseOvershootOrAmplitude, set_defEaseOvershootOrAmplitude),
			new LuaField("defEasePeriod", get_defEasePeriod, set_defEasePeriod),
			new LuaField("defLoopType", get_defLoopType, set_defLoopType),
			new LuaField("showPathGizmos", get_showPathGizmos, set_showPathGizmos),
			new LuaField("warningLevel", get_warningLevel, set_warningLevel),
			new LuaField("totTweens", get_totTweens, null),
		};

		// The two arrays are passed exactly as built. Adding a Lua-visible member means both
		// writing its callback and adding an entry above; a callback with no entry can never be
		// reached from script.
		LuaScriptMgr.RegisterLib(L, "Holoville.HOTween.HOTween", typeof(Holoville.HOTween.HOTween), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to the Lua name New. HOTween is used here only through static members, so construction
	/// from Lua is refused by raising a Lua error with a fixed message instead of creating an
	/// object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateHoloville_HOTween_HOTween(System.IntPtr L)
	{
		// luaL_error raises the error in the Lua state. The return 0 that follows gives the method
		// a value on every path and pushes nothing.
		LuaInterface.LuaDLL.luaL_error(L, "Holoville.HOTween.HOTween class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns exactly one value, the cached classType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter below follows one pattern: it reads the static member, pushes it and returns 1,
	/// so Lua receives exactly one result. This getter exposes the version value, which has no
	/// setter in the field table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_VERSION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.VERSION);
		return 1;
	}

	/// <summary>
	/// Read-only like VERSION; the AUTHOR static is pushed as it stands.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AUTHOR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.AUTHOR);
		return 1;
	}

	/// <summary>
	/// Pushes the current default update type. set_defUpdateType reads a value back in the other
	/// direction through GetNetObject, using the same enum type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defUpdateType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.defUpdateType);
		return 1;
	}

	/// <summary>
	/// Pushes the default time scale as a float. Writes go through a double-to-float cast in
	/// set_defTimeScale, so a value written and then read back can differ slightly from the Lua
	/// number given; for example, 0.1 comes back as the float nearest to 0.1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defTimeScale(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.defTimeScale);
		return 1;
	}

	/// <summary>
	/// Default ease enum, the read half of set_defEaseType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defEaseType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.defEaseType);
		return 1;
	}

	/// <summary>
	/// Float default that set_defEaseOvershootOrAmplitude overwrites.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defEaseOvershootOrAmplitude(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.defEaseOvershootOrAmplitude);
		return 1;
	}

	/// <summary>
	/// Float default paired with set_defEasePeriod.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defEasePeriod(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.defEasePeriod);
		return 1;
	}

	/// <summary>
	/// Default loop type enum, paired with set_defLoopType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defLoopType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.defLoopType);
		return 1;
	}

	/// <summary>
	/// The flag is pushed as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_showPathGizmos(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.showPathGizmos);
		return 1;
	}

	/// <summary>
	/// Current warning level enum, writable through set_warningLevel.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_warningLevel(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.warningLevel);
		return 1;
	}

	/// <summary>
	/// A read-only count taken from HOTween. It has no setter entry, so an assignment to totTweens
	/// from Lua reaches no callback in this class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_totTweens(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Holoville.HOTween.HOTween.totTweens);
		return 1;
	}

	/// <summary>
	/// Setters are the write half of the field table. Each reads the new value from stack slot 3,
	/// the position of the assigned value when an assignment arrives in Lua's table, key, value
	/// order. A setter pushes nothing and returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defUpdateType(System.IntPtr L)
	{
		// GetNetObject is given the target enum type, and the result is unboxed by the cast. If it
		// yields null, the unboxing throws a NullReferenceException before the static is written,
		// so the old default stays in place.
		Holoville.HOTween.HOTween.defUpdateType = (Holoville.HOTween.UpdateType)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.UpdateType));
		return 0;
	}

	/// <summary>
	/// Lua numbers are doubles and the cast narrows them to float. For example, 1.5 is stored
	/// exactly, while 0.3 is rounded to the nearest float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defTimeScale(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.defTimeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Uses the same unboxing pattern as set_defUpdateType, here for EaseType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defEaseType(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.defEaseType = (Holoville.HOTween.EaseType)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.EaseType));
		return 0;
	}

	/// <summary>
	/// Narrowed to float before storing, as defTimeScale is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defEaseOvershootOrAmplitude(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.defEaseOvershootOrAmplitude = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Slot 3 is narrowed to float, then stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defEasePeriod(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.defEasePeriod = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Read like the other enum setters, with LoopType as the target type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defLoopType(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.defLoopType = (Holoville.HOTween.LoopType)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.LoopType));
		return 0;
	}

	/// <summary>
	/// GetBoolean reads slot 3 for the gizmo flag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_showPathGizmos(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.showPathGizmos = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Enum setter for WarningLevel, using the same read and cast as the other enum setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_warningLevel(System.IntPtr L)
	{
		Holoville.HOTween.HOTween.warningLevel = (Holoville.HOTween.WarningLevel)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.WarningLevel));
		return 0;
	}

	/// <summary>
	/// Init overloads are picked by argument count alone: 0 calls the parameterless form, 1 passes
	/// one boolean, and 3 pass three booleans in stack order. Two arguments, or four or more, match
	/// no branch and reach the error at the end.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		// A called C function sees only its own arguments, indexed from 1, so lua_gettop here is
		// the argument count.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Holoville.HOTween.HOTween.Init();
			return 0;
		}
		else if (count == 1)
		{
			// With one argument the slot is read as a boolean without any prior type check.
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
			Holoville.HOTween.HOTween.Init(arg0);
			return 0;
		}
		else if (count == 3)
		{
			// Slots 1 to 3 map to the three parameters in order; reordering these reads would
			// silently swap the flags.
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
			System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
			System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
			Holoville.HOTween.HOTween.Init(arg0, arg1, arg2);
			return 0;
		}
		// Reached for a count of 2 or any count above 3.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Init");
		return 0;
	}

	/// <summary>
	/// To has three overloads, chosen by count with no type checks. With 3 arguments, slot 3 is a
	/// TweenParms. With 4, slots 3 and 4 hold a string and a value. With 5, a boolean in slot 5 is
	/// added. Slot 1, the target, is read with GetVarObject so any Lua value is accepted, and slot
	/// 2 is narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int To(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			// A count of 3 always lands here. If slot 3 yields an object of some other type, the
			// cast throws an InvalidCastException instead of reaching the error line at the end.
			Holoville.HOTween.TweenParms arg2 = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.TweenParms));
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.To(arg0,arg1,arg2);
			// The new Tweener is pushed as the single result; it is the kind of value the Tweener
			// branches of Pause, Play and the later methods test for.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			// With 4 arguments, slot 3 is read as a Lua string and slot 4 as an arbitrary value,
			// so judging the value's type is left to HOTween.
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.To(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			// The only difference from the 4-argument branch is this boolean in slot 5.
			System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 5);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.To(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Counts below 3 or above 5 end here.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.To");
		return 0;
	}

	/// <summary>
	/// From mirrors To slot for slot, with the same counts 3, 4 and 5 and the same reads, but each
	/// branch calls HOTween.From and pushes the Tweener it returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int From(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			Holoville.HOTween.TweenParms arg2 = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.TweenParms));
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.From(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.From(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 5);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.From(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Any count outside 3 to 5 raises this error.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.From");
		return 0;
	}

	/// <summary>
	/// Punch adds two trailing floats to the To layouts. With 5 arguments they are target,
	/// duration, TweenParms and two floats. With 6, the TweenParms is replaced by a string and a
	/// value. With 7, a boolean is inserted at slot 5, which moves the floats to slots 6 and 7.
	/// Only the count selects the branch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Punch(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			Holoville.HOTween.TweenParms arg2 = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.TweenParms));
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.Punch(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 6)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.Punch(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 7)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			// In the 7-argument form the boolean occupies slot 5, so the two float reads shift to
			// slots 6 and 7. Reading them from 5 and 6, as the 6-argument branch does, would
			// misplace every value.
			System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 5);
			System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			System.Single arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.Punch(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Counts from 0 to 4, and 8 or more, fail here.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Punch");
		return 0;
	}

	/// <summary>
	/// Shake uses the same argument layout as Punch for counts 5, 6 and 7 and differs only in the
	/// HOTween method it calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Shake(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			Holoville.HOTween.TweenParms arg2 = (Holoville.HOTween.TweenParms)LuaScriptMgr.GetNetObject(L, 3, typeof(Holoville.HOTween.TweenParms));
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.Shake(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 6)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.Shake(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 7)
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg3 = LuaScriptMgr.GetVarObject(L, 4);
			// Slot 5 is a boolean only in this 7-argument layout; in the 6-argument form it holds
			// the first float.
			System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 5);
			System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			System.Single arg6 = (float)LuaScriptMgr.GetNumber(L, 7);
			Holoville.HOTween.Tweener o = Holoville.HOTween.HOTween.Shake(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Any count other than 5, 6 or 7 raises this error.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Shake");
		return 0;
	}

	/// <summary>
	/// The argument count is checked against 1 first. Slot 1 is then read as a boolean and
	/// forwarded, and nothing is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EnableOverwriteManager(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Holoville.HOTween.HOTween.EnableOverwriteManager(arg0);
		return 0;
	}

	/// <summary>
	/// Takes no arguments. The count check against 0 runs before the call, and nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DisableOverwriteManager(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Holoville.HOTween.HOTween.DisableOverwriteManager();
		return 0;
	}

	/// <summary>
	/// Pause resolves one of six forms. With no arguments it calls the parameterless overload. With
	/// one argument, the checks run in the order Tweener, Sequence, String, Int32, object, and the
	/// first passing check chooses the overload. The object branch is last, so it takes only values
	/// that passed no earlier check. Each form pushes HOTween's int result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Pause(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.Pause();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			// GetLuaObject returns the .NET object behind the Lua value, and the cast matches the
			// type that was just checked.
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Pause(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Pause(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Pause(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// lua_tonumber returns a double, and the int cast truncates toward zero, so 3.9
			// selects 3 and -3.9 selects -3.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Pause(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Pause(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached with two or more arguments, or with one that passes none of the five checks.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Pause");
		return 0;
	}

	/// <summary>
	/// Play adds two-argument forms that pair a target with a boolean. Unlike Pause, the
	/// one-argument chain tests Int32 first, then Tweener, Sequence, String and object. The
	/// two-argument chain tests Tweener, Int32, String and object for slot 1, each with Boolean for
	/// slot 2. As before, the first passing check decides the overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Play(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.Play();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener), typeof(System.Boolean)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_toboolean maps nil and false to false and any other Lua value to true; the
			// preceding check has already matched slot 2 against Boolean.
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Boolean)))
		{
			// The numeric id is truncated toward zero, as in the one-argument Int32 branch.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.Boolean)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(object), typeof(System.Boolean)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Play(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Three or more arguments, or values that match none of the checks, end here.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Play");
		return 0;
	}

	/// <summary>
	/// PlayForward repeats the Play dispatch exactly, with the same counts, check order and reads,
	/// and calls HOTween.PlayForward in each branch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayForward(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener), typeof(System.Boolean)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Boolean)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.Boolean)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(object), typeof(System.Boolean)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.PlayForward(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached on the same inputs that make Play fail.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.PlayForward");
		return 0;
	}

	/// <summary>
	/// PlayBackwards has only the zero- and one-argument forms, tested in the Pause order: Tweener,
	/// Sequence, String, Int32, object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayBackwards(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.PlayBackwards();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayBackwards(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayBackwards(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayBackwards(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayBackwards(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.PlayBackwards(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Any two-argument call reaches this error, unlike Play and PlayForward.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.PlayBackwards");
		return 0;
	}

	/// <summary>
	/// Rewind follows the Play pattern: Int32 comes first among the one-argument checks, and there
	/// are four target-plus-boolean forms for two arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Rewind(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.Rewind();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// Because of the truncating cast, 5.0 and 5.5 both select id 5.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener), typeof(System.Boolean)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Boolean)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.Boolean)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(object), typeof(System.Boolean)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Rewind(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Three or more arguments, or unmatched types, are rejected here.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Rewind");
		return 0;
	}

	/// <summary>
	/// Restart uses the same dispatch as Rewind and Play, forwards to HOTween.Restart and pushes
	/// the int result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Restart(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.Restart();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener), typeof(System.Boolean)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Boolean)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.Boolean)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(object), typeof(System.Boolean)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
			System.Int32 o = Holoville.HOTween.HOTween.Restart(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Restart");
		return 0;
	}

	/// <summary>
	/// Reverse accepts no arguments or one, checked in the order Tweener, Sequence, String, Int32,
	/// object as in PlayBackwards; there is no boolean form.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.Reverse();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Reverse(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Reverse(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Reverse(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Reverse(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Reverse(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Two or more arguments are rejected here.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Reverse");
		return 0;
	}

	/// <summary>
	/// Complete uses the same one-argument chain as Reverse and pushes HOTween's int result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Complete(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Int32 o = Holoville.HOTween.HOTween.Complete();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Complete(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Complete(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Complete(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Complete(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Complete(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Complete");
		return 0;
	}

	/// <summary>
	/// Kill shares that dispatch; a single argument goes to whichever of the five checks passes
	/// first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Kill(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// The parameterless Kill is chosen whenever the stack is empty, before any type check
			// runs.
			System.Int32 o = Holoville.HOTween.HOTween.Kill();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Tweener)))
		{
			Holoville.HOTween.Tweener arg0 = (Holoville.HOTween.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Kill(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Holoville.HOTween.Sequence)))
		{
			Holoville.HOTween.Sequence arg0 = (Holoville.HOTween.Sequence)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Kill(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Kill(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Kill(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(object)))
		{
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
			System.Int32 o = Holoville.HOTween.HOTween.Kill(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Holoville.HOTween.HOTween.Kill");
		return 0;
	}

	/// <summary>
	/// After the count check against 2, slot 1 is read as a string and slot 2 as a boolean, and
	/// both are forwarded unchanged. The returned List is pushed as one object without being
	/// converted here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTweensById(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Collections.Generic.List<Holoville.HOTween.IHOTweenComponent> o = Holoville.HOTween.HOTween.GetTweensById(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTweensByIntId(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The int cast truncates toward zero, so 7.8 looks up id 7.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Collections.Generic.List<Holoville.HOTween.IHOTweenComponent> o = Holoville.HOTween.HOTween.GetTweensByIntId(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 1 can be any value because it is read with GetVarObject. The result is a List of
	/// Tweener rather than of IHOTweenComponent.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTweenersByTarget(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Collections.Generic.List<Holoville.HOTween.Tweener> o = Holoville.HOTween.HOTween.GetTweenersByTarget(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// One arbitrary value goes in and one boolean comes out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsTweening(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Boolean o = Holoville.HOTween.HOTween.IsTweening(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as IsTweening, forwarding to IsLinkedTo instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsLinkedTo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Boolean o = Holoville.HOTween.HOTween.IsLinkedTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no arguments. The TweenInfo array is pushed with PushArray, not PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTweenInfos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Holoville.HOTween.Core.TweenInfo[] o = Holoville.HOTween.HOTween.GetTweenInfos();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Handles the __eq entry. Both slots are fetched with GetLuaObject and converted with as to
	/// UnityEngine.Object, so a value of any other type becomes null. The comparison then uses
	/// UnityEngine.Object's overloaded ==, which treats a destroyed object as equal to null.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Worked cases: two references to one live object give true, and two different live
		// objects give false. Two values that are not UnityEngine.Object both become null and give
		// true, and a destroyed object compared with such a value also gives true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
