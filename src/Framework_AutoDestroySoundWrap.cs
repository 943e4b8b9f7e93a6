/*
 * Exposes the per-sound component AutoDestroySound to Lua through LuaInterface, with the same
 * registration pattern as the audio manager wrapper. Instance wrappers read self from stack index
 * 1, while the three static wrappers AddAutoDestroySound, InitMaxCount and ClearSoundPoolCount
 * read their arguments from index 1 and take no self. Stop and StopLoop choose between two C#
 * overloads by counting the arguments on the stack. The read-only isLoop field is served by a
 * getter that raises a Lua error when self cannot be resolved.
 */
using LuaInterface;

public class Framework_AutoDestroySoundWrap
{
	public Framework_AutoDestroySoundWrap()
	{
	}

	/// <summary>
	/// Binds the members under Framework.AutoDestroySound; instance members are called with colon
	/// syntax, the static ones with dot syntax, for example
	/// Framework.AutoDestroySound.InitMaxCount(5).
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("initAudioData", initAudioData), 
			new LuaMethod("GetLimitCount", GetLimitCount), 
			new LuaMethod("GetAudioPath", GetAudioPath), 
			new LuaMethod("SetTargetClip", SetTargetClip), 
			new LuaMethod("StopLoop", StopLoop), 
			new LuaMethod("Stop", Stop), 
			new LuaMethod("AddAutoDestroySound", AddAutoDestroySound), 
			new LuaMethod("InitMaxCount", InitMaxCount), 
			new LuaMethod("ClearSoundPoolCount", ClearSoundPoolCount), 
			new LuaMethod("New", _CreateFramework_AutoDestroySound), 
			new LuaMethod("GetClassType", GetClassType), 
			new LuaMethod("__eq", Lua_Eq)
		};

		// isLoop has a getter and a null setter, so scripts have no setter to assign through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isLoop", get_isLoop, null)
		};

		LuaScriptMgr.RegisterLib(L, "Framework.AutoDestroySound", typeof(Framework.AutoDestroySound), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Construction from Lua always ends in a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFramework_AutoDestroySound(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "Framework.AutoDestroySound class does not have a constructor function");
		return 0;
	}

	static System.Type classType = typeof(Framework.AutoDestroySound);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter: slot 1 holds the object being indexed, and its isLoop value is pushed as one
	/// result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isLoop(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.AutoDestroySound obj = (Framework.AutoDestroySound)o;

		// The error text depends on what was indexed: a Lua table gets "unknown member name",
		// anything else the nil-value message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isLoop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isLoop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isLoop);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initAudioData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.initAudioData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLimitCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
		int o = obj.GetLimitCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAudioPath(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
		string o = obj.GetAudioPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 must hold a .NET AudioManager.AudioData object, not a Lua table; slot 3 is the
	/// boolean passed as the second argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTargetClip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
		Framework.AudioManager.AudioData arg0 = (Framework.AudioManager.AudioData)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.AudioManager.AudioData));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetTargetClip(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Dispatches on the total stack size: 1 means self only and calls StopLoop(), 2 means self
	/// plus a number and calls StopLoop(float); any other count raises an error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopLoop(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
			obj.StopLoop();
			return 0;
		}
		else if (count == 2)
		{
			Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.StopLoop(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Framework.AutoDestroySound.StopLoop");
		return 0;
	}

	/// <summary>
	/// Same count-based dispatch as StopLoop, choosing between Stop() and Stop(float).
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Stop(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
			obj.Stop();
			return 0;
		}
		else if (count == 2)
		{
			Framework.AutoDestroySound obj = (Framework.AutoDestroySound)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AutoDestroySound");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			obj.Stop(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Framework.AutoDestroySound.Stop");
		return 0;
	}

	/// <summary>
	/// Static factory: slot 1 is the AudioData, not self, and the created component is pushed back
	/// as one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddAutoDestroySound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager.AudioData arg0 = (Framework.AudioManager.AudioData)LuaScriptMgr.GetNetObject(L, 1, typeof(Framework.AudioManager.AudioData));
		Framework.AutoDestroySound o = Framework.AutoDestroySound.AddAutoDestroySound(arg0);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// Static: the count in slot 1 is truncated to int, so 4.7 arrives as 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitMaxCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Framework.AutoDestroySound.InitMaxCount(arg0);
		return 0;
	}

	/// <summary>
	/// Takes no arguments at all; any value passed from Lua fails the count check of zero.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearSoundPoolCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Framework.AutoDestroySound.ClearSoundPoolCount();
		return 0;
	}

	/// <summary>
	/// Uses Unity's overloaded equality, so a destroyed sound compares equal to nil-derived null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
