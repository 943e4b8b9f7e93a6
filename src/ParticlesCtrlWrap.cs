/*
 * Exposes the ParticlesCtrl component to Lua through LuaInterface. Register fills a method table
 * and a field table of static callbacks and installs them under the Lua name "ParticlesCtrl", with
 * MonoBehaviour as the base type. Each callback reads its arguments from the Lua stack L, converts
 * them, calls the matching ParticlesCtrl member and returns how many values it pushed back.
 * SetRenderQueue, ChangeSpeed and Play accept either a GameObject or a ParticlesCtrl as the first
 * argument and call the static or the instance overload to match.
 */
using LuaInterface;

public class ParticlesCtrlWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes, so each call does not evaluate typeof again.
	/// </summary>
	private static System.Type classType = typeof(ParticlesCtrl);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("SetRenderQueue", SetRenderQueue),
			new LuaMethod("ChangeSpeed", ChangeSpeed),
			new LuaMethod("Play", Play),
			new LuaMethod("Stop", Stop),
			new LuaMethod("New", _CreateParticlesCtrl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("renderingAt", get_renderingAt, set_renderingAt),
			new LuaField("renderQueue", get_renderQueue, set_renderQueue),
			new LuaField("particles", get_particles, set_particles),
			new LuaField("meshRenderer", get_meshRenderer, set_meshRenderer),
			new LuaField("speedTimes", get_speedTimes, set_speedTimes),
		};

		// The trailing MonoBehaviour type is passed as the base class, so members not listed in
		// the two tables above are looked up there.
		LuaScriptMgr.RegisterLib(L, "ParticlesCtrl", typeof(ParticlesCtrl), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateParticlesCtrl(System.IntPtr L)
	{
		// "New" is bound to this callback, so constructing a ParticlesCtrl from Lua always raises
		// an error.
		LuaDLL.luaL_error(L, "ParticlesCtrl class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The return value tells Lua how many results were pushed: one here, zero for the setters
		// and void calls.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renderingAt(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		// A null result means index 1 is not a ParticlesCtrl. A table there means a plain Lua
		// table was indexed with this name; anything else is reported as indexing nil. luaL_error
		// raises a Lua error and does not return, so the dereference below runs only with a real
		// object.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name renderingAt");
			else
				LuaDLL.luaL_error(L, "attempt to index renderingAt on a nil value");
		}

		// Casting to System.Enum selects the enum overload of Push, so the value crosses as an
		// enum rather than as a bare object.
		LuaScriptMgr.Push(L, (System.Enum)obj.renderingAt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renderQueue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name renderQueue");
			else
				LuaDLL.luaL_error(L, "attempt to index renderQueue on a nil value");
		}

		LuaScriptMgr.Push(L, obj.renderQueue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_particles(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name particles");
			else
				LuaDLL.luaL_error(L, "attempt to index particles on a nil value");
		}

		// particles is an array, so PushArray hands Lua the whole array object.
		LuaScriptMgr.PushArray(L, obj.particles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_meshRenderer(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name meshRenderer");
			else
				LuaDLL.luaL_error(L, "attempt to index meshRenderer on a nil value");
		}

		LuaScriptMgr.PushArray(L, obj.meshRenderer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_speedTimes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name speedTimes");
			else
				LuaDLL.luaL_error(L, "attempt to index speedTimes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.speedTimes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_renderingAt(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name renderingAt");
			else
				LuaDLL.luaL_error(L, "attempt to index renderingAt on a nil value");
		}

		// The setters take the target from index 1 and the new value from index 3, following the
		// (object, key, value) order of an assignment. GetNetObject returns the enum boxed, so it
		// is unboxed to int and then cast back to RenderingAt.
		obj.renderingAt = (ParticlesCtrl.RenderingAt)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(ParticlesCtrl.RenderingAt));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_renderQueue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name renderQueue");
			else
				LuaDLL.luaL_error(L, "attempt to index renderQueue on a nil value");
		}

		// GetNumber yields a Lua double, and the int cast truncates toward zero: a Lua value of
		// 3000.7 stores 3000.
		obj.renderQueue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_particles(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name particles");
			else
				LuaDLL.luaL_error(L, "attempt to index particles on a nil value");
		}

		obj.particles = LuaScriptMgr.GetArrayObject<UnityEngine.ParticleSystem>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_meshRenderer(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name meshRenderer");
			else
				LuaDLL.luaL_error(L, "attempt to index meshRenderer on a nil value");
		}

		obj.meshRenderer = LuaScriptMgr.GetArrayObject<UnityEngine.MeshRenderer>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speedTimes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name speedTimes");
			else
				LuaDLL.luaL_error(L, "attempt to index speedTimes on a nil value");
		}

		// The double from Lua is narrowed to float, so very precise values lose digits.
		obj.speedTimes = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRenderQueue(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The GameObject overload is checked before the instance form. The static call returns a
		// ParticlesCtrl, and only this branch pushes a result, so the two overloads give back
		// different numbers of values.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(int)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_tonumber gives a double, which is truncated to int in the same way as the
			// renderQueue setter.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			ParticlesCtrl o = ParticlesCtrl.SetRenderQueue(arg0, arg1);
			// Casting to UnityEngine.Object picks the Push overload for Unity objects.
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ParticlesCtrl), typeof(int)))
		{
			// GetUnityObjectSelf fetches the instance and names the class, which the library can
			// use in its own error text when the object is not valid.
			ParticlesCtrl obj = (ParticlesCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ParticlesCtrl");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetRenderQueue(arg0);
			return 0;
		}

		// This is reached when neither signature matches, for example with a wrong argument count
		// or a string in place of a number.
		LuaDLL.luaL_error(L, "invalid arguments to method: ParticlesCtrl.SetRenderQueue");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeSpeed(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Float is used here where SetRenderQueue used int. Otherwise the dispatch follows the
		// same pattern, returning one value for the GameObject form and none for the instance
		// form.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
			ParticlesCtrl o = ParticlesCtrl.ChangeSpeed(arg0, arg1);
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ParticlesCtrl), typeof(float)))
		{
			ParticlesCtrl obj = (ParticlesCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ParticlesCtrl");
			float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
			obj.ChangeSpeed(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ParticlesCtrl.ChangeSpeed");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Play(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Neither Play form returns a value. The GameObject branch calls the static Play and the
		// component branch calls the instance method.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			ParticlesCtrl.Play(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ParticlesCtrl)))
		{
			ParticlesCtrl obj = (ParticlesCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ParticlesCtrl");
			obj.Play();
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ParticlesCtrl.Play");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Stop(System.IntPtr L)
	{
		// Stop has only the instance form, so exactly one argument, the component itself, is
		// required before it is fetched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ParticlesCtrl obj = (ParticlesCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ParticlesCtrl");
		obj.Stop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" casts turn any value that is not a Unity object into null. Two such values, for
		// example two numbers, therefore compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The == here is UnityEngine.Object's overloaded operator, so a destroyed object compares
		// equal to null rather than only by reference.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
