/*
 * Exposes the audio manager component to Lua scripts through LuaInterface, so scripts can play
 * music and sounds, mute them and read the mute state. Register builds a table of Lua-callable C#
 * functions plus a read-only GetInstance field and binds them under the name
 * Framework.AudioManager. Each instance function follows the same path: check the stack size, read
 * self from index 1 and the remaining arguments from index 2 on, call the matching AudioManager
 * method, then push any result. The integer each function returns is the number of values it left
 * on the Lua stack for the caller.
 */
using LuaInterface;

public class Framework_AudioManagerWrap
{
	public Framework_AudioManagerWrap()
	{
	}

	/// <summary>
	/// Called once per Lua state to build the Framework.AudioManager table;
	/// UnityEngine.MonoBehaviour is passed as the base type of the registered library.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Maps each Lua-visible name to its static callback; "__eq" lets Lua's == operator reach
		// Lua_Eq, and "New" reaches a function that only raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PreloadAuido", PreloadAuido), 
			new LuaMethod("PlayMusic", PlayMusic), 
			new LuaMethod("PlayOneShot", PlayOneShot), 
			new LuaMethod("PlayOneShotWithLimitSoundVolume", PlayOneShotWithLimitSoundVolume), 
			new LuaMethod("PlayOneShotByPosition", PlayOneShotByPosition), 
			new LuaMethod("PlayOneShotByPositionWithLimitSoundVolume", PlayOneShotByPositionWithLimitSoundVolume), 
			new LuaMethod("PlayOneShotByDefaultPosition", PlayOneShotByDefaultPosition), 
			new LuaMethod("PlayLoopSound", PlayLoopSound), 
			new LuaMethod("PlayLoopSoundWithLimitSoundVolume", PlayLoopSoundWithLimitSoundVolume), 
			new LuaMethod("AddBgMusicPath", AddBgMusicPath), 
			new LuaMethod("PlayNextMusic", PlayNextMusic), 
			new LuaMethod("PlayLoopMusic", PlayLoopMusic), 
			new LuaMethod("ClearLoopBgMusicList", ClearLoopBgMusicList), 
			new LuaMethod("SetBgMusicRandom", SetBgMusicRandom), 
			new LuaMethod("StopMusic", StopMusic), 
			new LuaMethod("StopAllSound", StopAllSound), 
			new LuaMethod("StopAllOneShotSound", StopAllOneShotSound), 
			new LuaMethod("StopAllLoopSound", StopAllLoopSound), 
			new LuaMethod("SetMusicMute", SetMusicMute), 
			new LuaMethod("SetSoundMute", SetSoundMute), 
			new LuaMethod("SetTargetCameraTrans", SetTargetCameraTrans), 
			new LuaMethod("ClearClipPool", ClearClipPool), 
			new LuaMethod("GetMusicMuteStatus", GetMusicMuteStatus), 
			new LuaMethod("InitMaxCount", InitMaxCount), 
			new LuaMethod("GetSoundMuteStatus", GetSoundMuteStatus), 
			new LuaMethod("New", _CreateFramework_AudioManager), 
			new LuaMethod("GetClassType", GetClassType), 
			new LuaMethod("__eq", Lua_Eq)
		};

		// GetInstance is registered with a getter and a null setter, so scripts can read it as a
		// field but have no setter to assign through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GetInstance", get_GetInstance, null)
		};

		// Every function registered here reads its AudioManager from stack index 1, so scripts
		// call these members with colon syntax, for example mgr:PlayMusic(path).
		LuaScriptMgr.RegisterLib(L, "Framework.AudioManager", typeof(Framework.AudioManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Raises a Lua error for any attempt to construct the type from Lua; the return after
	/// luaL_error only satisfies the C# compiler, because luaL_error leaves the function by raising
	/// the error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFramework_AudioManager(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "Framework.AudioManager class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so scripts can obtain the System.Type for
	/// reflection-style use.
	/// </summary>
	static System.Type classType = typeof(Framework.AudioManager);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reads the static GetInstance member on each access; the cast to UnityEngine.Object selects
	/// the Unity object overload of Push.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GetInstance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (UnityEngine.Object)Framework.AudioManager.GetInstance);
		return 1;
	}


	/// <summary>
	/// The third argument may be either a Lua function or an existing .NET Action&lt;AudioClip&gt;;
	/// both reach PreloadAuido as the same delegate type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PreloadAuido(System.IntPtr L)
	{
		// Three stack slots: self, the audio path string, and the callback.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action<UnityEngine.AudioClip> arg1 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function is read as a .NET object and cast to the delegate
		// type; a value of another type cannot pass that cast.
		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.AudioClip>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.AudioClip>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Wraps the Lua function in a C# closure that captures the LuaFunction and the state
			// L, so the callback can be invoked later, after this wrapper has returned.
			arg1 = (param0) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
				// PCall is given an argument count of 1, matching the single clip pushed above;
				// BeginPCall and EndPCall bracket the call using the saved stack top.
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.PreloadAuido(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayMusic(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PlayMusic(arg0);
		return 0;
	}

	/// <summary>
	/// Returns the AutoDestroySound created for the shot, so the Lua caller can keep it and later
	/// call Stop or StopLoop on it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayOneShot(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		Framework.AutoDestroySound o = obj.PlayOneShot(arg0, arg1);
		// The result is pushed as one value even if it is null, and the function reports 1 result.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// Five stack slots in this order: self, path, a float, an int, and the GameObject; the float
	/// and int are passed on to PlayOneShotWithLimitSoundVolume unchanged apart from the casts.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayOneShotWithLimitSoundVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// Lua numbers arrive as double and the (int) cast truncates toward zero, so 3.9 becomes 3
		// and -1.5 becomes -1.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.GameObject));
		Framework.AutoDestroySound o = obj.PlayOneShotWithLimitSoundVolume(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// Takes a Vector3 in place of a GameObject and returns nothing to Lua, unlike PlayOneShot,
	/// which returns the sound object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayOneShotByPosition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.PlayOneShotByPosition(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayOneShotByPositionWithLimitSoundVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		obj.PlayOneShotByPositionWithLimitSoundVolume(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayOneShotByDefaultPosition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PlayOneShotByDefaultPosition(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayLoopSound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		Framework.AutoDestroySound o = obj.PlayLoopSound(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayLoopSoundWithLimitSoundVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.GameObject));
		Framework.AutoDestroySound o = obj.PlayLoopSoundWithLimitSoundVolume(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	/// <summary>
	/// The second argument is truncated to int before it reaches AddBgMusicPath, so 2.0 and 2.8
	/// both arrive as 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddBgMusicPath(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.AddBgMusicPath(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// This and the following argument-free wrappers accept exactly one stack slot, the
	/// AudioManager itself.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayNextMusic(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.PlayNextMusic();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayLoopMusic(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.PlayLoopMusic();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearLoopBgMusicList(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.ClearLoopBgMusicList();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBgMusicRandom(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetBgMusicRandom(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopMusic(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.StopMusic();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopAllSound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.StopAllSound();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopAllOneShotSound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.StopAllOneShotSound();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopAllLoopSound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.StopAllLoopSound();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMusicMute(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetMusicMute(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSoundMute(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetSoundMute(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 2 must resolve to a UnityEngine.Transform; it is passed to SetTargetCameraTrans as
	/// read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTargetCameraTrans(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.SetTargetCameraTrans(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearClipPool(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		obj.ClearClipPool();
		return 0;
	}

	/// <summary>
	/// Pushes the mute flag as a Lua boolean and reports one result; GetSoundMuteStatus below works
	/// the same way.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMusicMuteStatus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		bool o = obj.GetMusicMuteStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitMaxCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.InitMaxCount(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSoundMuteStatus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.AudioManager obj = (Framework.AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.AudioManager");
		bool o = obj.GetSoundMuteStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are converted with "as UnityEngine.Object", so any non-Unity value becomes
	/// null before comparison.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The operands are typed as UnityEngine.Object, so Unity's overloaded == is used, under
		// which a destroyed object compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
