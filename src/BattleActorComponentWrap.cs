/*
 * Exposes BattleActorComponent to Lua through LuaInterface. Register puts four methods and seven
 * fields into the "BattleActorComponent" library, with MonoBehaviour as its base. Each field has a
 * getter and a setter that read self from stack index 1 and raise a Lua error naming the member
 * when no object is found there. Setters read the new value from index 3. The four callback
 * setters turn a Lua function into an OnTriggerEvent delegate that calls it back with the two
 * actor ids.
 */
using System;
using LuaInterface;

public class BattleActorComponentWrap
{
	/// <summary>
	/// Pushed to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(BattleActorComponent);

	/// <summary>
	/// Must run against a Lua state before any script touches these members; the method and field
	/// tables are only handed to LuaScriptMgr.RegisterLib here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "__eq" becomes the metamethod behind Lua's == on two components. "New" is listed, but it
		// can only raise an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetActorID", GetActorID),
			new LuaMethod("New", _CreateBattleActorComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter and a setter, so every field is both readable and writable
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("actorId", get_actorId, set_actorId),
			new LuaField("AlertColliderName", get_AlertColliderName, set_AlertColliderName),
			new LuaField("AttackColliderName", get_AttackColliderName, set_AttackColliderName),
			new LuaField("onEnterAlertCollision", get_onEnterAlertCollision, set_onEnterAlertCollision),
			new LuaField("onEnterAttackCollision", get_onEnterAttackCollision, set_onEnterAttackCollision),
			new LuaField("onExitAlertCollision", get_onExitAlertCollision, set_onExitAlertCollision),
			new LuaField("onExitAttackCollision", get_onExitAttackCollision, set_onExitAttackCollision),
		};

		// The unit, egg and building wraps name this class as their base, so these members reach
		// all three.
		LuaScriptMgr.RegisterLib(L, "BattleActorComponent", typeof(BattleActorComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Lua cannot build this component with New. The call always raises a Lua error and pushes no
	/// result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattleActorComponent(IntPtr L)
	{
		LuaDLL.luaL_error(L, "BattleActorComponent class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of BattleActorComponent as its single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by all seven fields: self at index 1, the value pushed as one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_actorId(IntPtr L)
	{
		// For a field access from Lua, index 1 holds the indexed object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		// BattleActorComponent is a UnityEngine.Object, so a destroyed component also compares
		// equal to null and takes this branch.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the member was looked up on a plain Lua table that lacks
			// it. Anything else, nil included, is reported as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name actorId");
			else
				LuaDLL.luaL_error(L, "attempt to index actorId on a nil value");
		}

		LuaScriptMgr.Push(L, obj.actorId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AlertColliderName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AlertColliderName");
			else
				LuaDLL.luaL_error(L, "attempt to index AlertColliderName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AlertColliderName);
		return 1;
	}

	/// <summary>
	/// Returns a string. Lua gets exactly what the field holds, "attack_box" unless it was changed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AttackColliderName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackColliderName");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackColliderName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AttackColliderName);
		return 1;
	}

	/// <summary>
	/// Lua gets back the stored delegate, including one built from a Lua function by the matching
	/// setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onEnterAlertCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onEnterAlertCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onEnterAlertCollision on a nil value");
		}

		// A delegate goes back to Lua as a userdata, which the setter accepts again.
		LuaScriptMgr.Push(L, obj.onEnterAlertCollision);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onEnterAttackCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onEnterAttackCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onEnterAttackCollision on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onEnterAttackCollision);
		return 1;
	}

	/// <summary>
	/// Same shape as the other callback getters, only the field differs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onExitAlertCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onExitAlertCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onExitAlertCollision on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onExitAlertCollision);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onExitAttackCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onExitAttackCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onExitAttackCollision on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onExitAttackCollision);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by all fields: self at index 1, the key at 2, the value at 3, and no
	/// results returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_actorId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name actorId");
			else
				LuaDLL.luaL_error(L, "attempt to index actorId on a nil value");
		}

		// The value is at index 3, after self and the key. The Lua number is truncated to int.
		obj.actorId = (int)LuaScriptMgr.GetNumber(L, 3);
		// A setter returns no values to Lua.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AlertColliderName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AlertColliderName");
			else
				LuaDLL.luaL_error(L, "attempt to index AlertColliderName on a nil value");
		}

		// The Lua value at index 3 is read as a string and stored in the field.
		obj.AlertColliderName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AttackColliderName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackColliderName");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackColliderName on a nil value");
		}

		obj.AttackColliderName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Callback setter. The other three repeat it for their own field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onEnterAlertCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onEnterAlertCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onEnterAlertCollision on a nil value");
		}

		// A Lua function is wrapped in a delegate that ActorIdentifyMgr calls with (self actor id,
		// other actor id); anything else, nil included, goes through GetNetObject.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// Any value other than a Lua function is converted to an OnTriggerEvent through
		// GetNetObject, nil included.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			obj.onEnterAlertCollision = (BattleActorComponent.OnTriggerEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(BattleActorComponent.OnTriggerEvent));
		}
		else
		{
			// The LuaFunction reference is captured by the delegate below, which keeps it for as
			// long as the field holds the delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure also captures L from this call, so the callback pushes its arguments
			// onto that Lua state each time it runs.
			obj.onEnterAlertCollision = (param0, param1) =>
			{
				// BeginPCall returns the stack top, which PCall and EndPCall use to find and then
				// restore the stack.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				// Two arguments, the self actor id then the other actor id. Any values the Lua
				// function returns are not read.
				func.PCall(top, 2);
				// Resets the stack to the saved top, so repeated callbacks do not leave values
				// behind.
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onEnterAttackCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onEnterAttackCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onEnterAttackCollision on a nil value");
		}

		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// Same choice as the alert setter: a Lua function is wrapped, and anything else goes
		// through GetNetObject.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			obj.onEnterAttackCollision = (BattleActorComponent.OnTriggerEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(BattleActorComponent.OnTriggerEvent));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onEnterAttackCollision = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onExitAlertCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onExitAlertCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onExitAlertCollision on a nil value");
		}

		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// Exit callbacks follow the same rule: a Lua function is wrapped in a delegate, and other
		// values are converted.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			obj.onExitAlertCollision = (BattleActorComponent.OnTriggerEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(BattleActorComponent.OnTriggerEvent));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onExitAlertCollision = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onExitAttackCollision(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleActorComponent obj = (BattleActorComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onExitAttackCollision");
			else
				LuaDLL.luaL_error(L, "attempt to index onExitAttackCollision on a nil value");
		}

		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// The last callback field uses the same pattern as the other three setters.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			obj.onExitAttackCollision = (BattleActorComponent.OnTriggerEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(BattleActorComponent.OnTriggerEvent));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onExitAttackCollision = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// Method binding called with a colon from Lua (comp:GetActorID()), so the only argument is
	/// self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetActorID(IntPtr L)
	{
		// Exactly one Lua argument is allowed here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches self at index 1 and passes the "BattleActorComponent" name,
		// for use in its messages about self.
		BattleActorComponent obj = (BattleActorComponent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleActorComponent");
		int o = obj.GetActorID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Handles Lua == between two values of this library.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a UnityEngine.Object becomes null through the as cast.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object's ==, so a destroyed component equals nil. Two
		// values that are both non-Unity or null on both sides also compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
