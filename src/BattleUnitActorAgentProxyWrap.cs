/*
 * Exposes BattleUnitActorAgentProxy to Lua as a MonoBehaviour-derived class, and Register binds
 * method names and seven get/set field pairs to the static callbacks below. Method callbacks first
 * check the argument count and fetch the component from slot 1. They then convert the remaining
 * slots to .NET types, call the component and push any bool result. Field callbacks fetch the
 * object from slot 1 and either push the field or assign it from slot 3. If slot 1 yields no
 * proxy, they raise a Lua error with a message that names the member. Each callback returns the
 * number of values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class BattleUnitActorAgentProxyWrap
{
	/// <summary>
	/// Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(BattleUnitActorAgentProxy);

	public static void Register(IntPtr L)
    {
		// Names on the left are what Lua scripts call. __eq is the Lua equality metamethod, so ==
		// between two of these objects in Lua runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("StopMove", StopMove),
			new LuaMethod("SetAgentAcceleration", SetAgentAcceleration),
			new LuaMethod("SetSpeed", SetSpeed),
			new LuaMethod("SetAgentEnabled", SetAgentEnabled),
			new LuaMethod("IsArrivingDestination", IsArrivingDestination),
			new LuaMethod("SetAvoidancePriority", SetAvoidancePriority),
			new LuaMethod("FollowTarget", FollowTarget),
			new LuaMethod("SetDestination", SetDestination),
			new LuaMethod("SetModelTarget", SetModelTarget),
			new LuaMethod("IsAcrossingAbstacle", IsAcrossingAbstacle),
			new LuaMethod("IsHaveObstacleForwd", IsHaveObstacleForwd),
			new LuaMethod("IsCrowdingOut", IsCrowdingOut),
			new LuaMethod("MoveToAgentPosition", MoveToAgentPosition),
			new LuaMethod("New", _CreateBattleUnitActorAgentProxy),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a Lua field name with a getter and a setter that read or write the
		// component member of the same name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("model", get_model, set_model),
			new LuaField("agent", get_agent, set_agent),
			new LuaField("obstacle", get_obstacle, set_obstacle),
			new LuaField("isMove", get_isMove, set_isMove),
			new LuaField("SoldierType", get_SoldierType, set_SoldierType),
			new LuaField("SearchRadius", get_SearchRadius, set_SearchRadius),
			new LuaField("SearchAngle", get_SearchAngle, set_SearchAngle),
		};

		LuaScriptMgr.RegisterLib(L, "BattleUnitActorAgentProxy", typeof(BattleUnitActorAgentProxy), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleUnitActorAgentProxy(IntPtr L)
	{
		// Components cannot be built from Lua, so New only raises an error.
		LuaDLL.luaL_error(L, "BattleUnitActorAgentProxy class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_model(IntPtr L)
	{
		// Getters receive the object in slot 1. When it yields null, a table in that slot is
		// reported as an unknown member, and any other value is reported as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name model");
			else
				LuaDLL.luaL_error(L, "attempt to index model on a nil value");
		}

		LuaScriptMgr.Push(L, obj.model);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_agent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name agent");
			else
				LuaDLL.luaL_error(L, "attempt to index agent on a nil value");
		}

		LuaScriptMgr.Push(L, obj.agent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_obstacle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name obstacle");
			else
				LuaDLL.luaL_error(L, "attempt to index obstacle on a nil value");
		}

		LuaScriptMgr.Push(L, obj.obstacle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isMove");
			else
				LuaDLL.luaL_error(L, "attempt to index isMove on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SoldierType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SoldierType");
			else
				LuaDLL.luaL_error(L, "attempt to index SoldierType on a nil value");
		}

		// SoldierType is read and written as an int, so it reaches Lua as a whole number.
		LuaScriptMgr.Push(L, obj.SoldierType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SearchRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SearchRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index SearchRadius on a nil value");
		}

		// SearchRadius and SearchAngle are floats and reach Lua as numbers.
		LuaScriptMgr.Push(L, obj.SearchRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SearchAngle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SearchAngle");
			else
				LuaDLL.luaL_error(L, "attempt to index SearchAngle on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SearchAngle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object and reports one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_model(IntPtr L)
	{
		// Setters use the same null check as the getters. The new value is taken from slot 3, and
		// slot 2 is not read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name model");
			else
				LuaDLL.luaL_error(L, "attempt to index model on a nil value");
		}

		// Slot 3 is converted with the Transform type and stored as is.
		obj.model = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_agent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name agent");
			else
				LuaDLL.luaL_error(L, "attempt to index agent on a nil value");
		}

		// The agent and obstacle setters follow the same pattern, using the NavMeshAgent and
		// NavMeshObstacle types.
		obj.agent = (UnityEngine.NavMeshAgent)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.NavMeshAgent));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_obstacle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name obstacle");
			else
				LuaDLL.luaL_error(L, "attempt to index obstacle on a nil value");
		}

		obj.obstacle = (UnityEngine.NavMeshObstacle)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.NavMeshObstacle));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isMove");
			else
				LuaDLL.luaL_error(L, "attempt to index isMove on a nil value");
		}

		obj.isMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SoldierType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SoldierType");
			else
				LuaDLL.luaL_error(L, "attempt to index SoldierType on a nil value");
		}

		// The Lua number is truncated to Int32: 2.9 becomes 2 and -2.9 becomes -2.
		obj.SoldierType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SearchRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SearchRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index SearchRadius on a nil value");
		}

		// Lua numbers are doubles, and the float cast rounds them to single precision, so 0.1 is
		// stored as about 0.100000001.
		obj.SearchRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SearchAngle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SearchAngle");
			else
				LuaDLL.luaL_error(L, "attempt to index SearchAngle on a nil value");
		}

		// SearchAngle is narrowed to float the same way as SearchRadius.
		obj.SearchAngle = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMove(IntPtr L)
	{
		// Methods take the component itself in slot 1, and CheckArgsCount counts it. StopMove has
		// no arguments, so it checks for 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		obj.StopMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAgentAcceleration(IntPtr L)
	{
		// Two slots: the component and one float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetAgentAcceleration(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The speed is read as a float from slot 2 and handed straight to the component.
		obj.SetSpeed(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAgentEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		// Slot 2 is read as a bool for SetAgentEnabled.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetAgentEnabled(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsArrivingDestination(IntPtr L)
	{
		// The float in slot 2 is passed to IsArrivingDestination, and its bool result is pushed,
		// so the callback returns 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsArrivingDestination(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAvoidancePriority(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		// The priority is truncated to Int32 like the other integer arguments.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.SetAvoidancePriority(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FollowTarget(IntPtr L)
	{
		// Six slots: the component, a Transform, then four floats passed in order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		bool o = obj.FollowTarget(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDestination(IntPtr L)
	{
		// The three floats in slots 2 to 4 are passed in that order, and the bool result goes back
		// to Lua.
		LuaScriptMgr.CheckArgsCount(L, 4);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.SetDestination(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		// The target Transform comes from slot 2.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.SetModelTarget(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAcrossingAbstacle(IntPtr L)
	{
		// Query methods with no arguments check for the component alone and push one bool.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		bool o = obj.IsAcrossingAbstacle();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHaveObstacleForwd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		// Same shape as IsAcrossingAbstacle: no arguments and one bool result.
		bool o = obj.IsHaveObstacleForwd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCrowdingOut(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		bool o = obj.IsCrowdingOut();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveToAgentPosition(IntPtr L)
	{
		// Only the component is read, and nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleUnitActorAgentProxy obj = (BattleUnitActorAgentProxy)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleUnitActorAgentProxy");
		obj.MoveToAgentPosition();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Both operands go through an as-cast to UnityEngine.Object, so any non-Unity value
		// becomes null. Unity's == then treats a destroyed object as equal to null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
