/*
 * Exposes the Unity component EffectPlayer to Lua scripts through LuaInterface, as a library of
 * static callbacks that each read arguments off the Lua stack, call into the component and push
 * results back. Register must run once per Lua state first; it binds 14 method names and 5
 * property names to these callbacks. Property getters and setters share one pattern: take the
 * receiver from stack slot 1, check it with Unity's null test, then read or write one member.
 * Method wrappers check the argument count first, then fetch the receiver and any further
 * arguments. Each callback returns how many values it pushed.
 */
using System;
using LuaInterface;

public class EffectPlayerWrap
{
	/// <summary>
	/// Cached System.Type of the wrapped component, handed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof (EffectPlayer);

	/// <summary>
	/// Registers the library under the Lua name "EffectPlayer". Lua code then calls methods with
	/// colon syntax and reads or writes the five listed members as if they were plain fields.
	/// </summary>
	public static void Register(IntPtr L)
    {
    // Each entry maps a Lua-visible name to a static callback. "New" maps to a function that only
    // raises an error, and "__eq" installs the equality metamethod.
    LuaMethod[] array = new LuaMethod[14]
    {
      new LuaMethod("RunRenderQueue", new LuaCSFunction(EffectPlayerWrap.RunRenderQueue)),
      new LuaMethod("SetRenderQueue", new LuaCSFunction(EffectPlayerWrap.SetRenderQueue)),
      new LuaMethod("PlayWithEffectEndCallBackFunction", new LuaCSFunction(EffectPlayerWrap.PlayWithEffectEndCallBackFunction)),
      new LuaMethod("SetBaseGameObject", new LuaCSFunction(EffectPlayerWrap.SetBaseGameObject)),
      new LuaMethod("RegisterInstanceEffectEndCallBack", new LuaCSFunction(EffectPlayerWrap.RegisterInstanceEffectEndCallBack)),
      new LuaMethod("UnRegisterEffectEndCallBack", new LuaCSFunction(EffectPlayerWrap.UnRegisterEffectEndCallBack)),
      new LuaMethod("PlayEffect", new LuaCSFunction(EffectPlayerWrap.PlayEffect)),
      new LuaMethod("StopEffect", new LuaCSFunction(EffectPlayerWrap.StopEffect)),
      new LuaMethod("RestartEffect", new LuaCSFunction(EffectPlayerWrap.RestartEffect)),
      new LuaMethod("CreateEffect", new LuaCSFunction(EffectPlayerWrap.CreateEffect)),
      new LuaMethod("CreateEffectWithName", new LuaCSFunction(EffectPlayerWrap.CreateEffectWithName)),
      new LuaMethod("New", new LuaCSFunction(EffectPlayerWrap._CreateEffectPlayer)),
      new LuaMethod("GetClassType", new LuaCSFunction(EffectPlayerWrap.GetClassType)),
      new LuaMethod("__eq", new LuaCSFunction(EffectPlayerWrap.Lua_Eq))
    };
    // Each field pairs a getter with a setter, so all five members are both readable and writable
    // from Lua.
    LuaField[] array1 = new LuaField[5]
    {
      new LuaField("IsPlay", new LuaCSFunction(EffectPlayerWrap.get_IsPlay), new LuaCSFunction(EffectPlayerWrap.set_IsPlay)),
      new LuaField("EffectName", new LuaCSFunction(EffectPlayerWrap.get_EffectName), new LuaCSFunction(EffectPlayerWrap.set_EffectName)),
      new LuaField("BaseWidget", new LuaCSFunction(EffectPlayerWrap.get_BaseWidget), new LuaCSFunction(EffectPlayerWrap.set_BaseWidget)),
      new LuaField("BaseWidgetRenderQueueOffset", new LuaCSFunction(EffectPlayerWrap.get_BaseWidgetRenderQueueOffset), new LuaCSFunction(EffectPlayerWrap.set_BaseWidgetRenderQueueOffset)),
      new LuaField("RenderQueue", new LuaCSFunction(EffectPlayerWrap.get_RenderQueue), new LuaCSFunction(EffectPlayerWrap.set_RenderQueue))
    };
    // MonoBehaviour is passed as the base type alongside the method and field tables.
    LuaScriptMgr.RegisterLib(L, "EffectPlayer", typeof (EffectPlayer), array, array1, typeof (UnityEngine.MonoBehaviour));
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int _CreateEffectPlayer(IntPtr L)
  {
    // Lua code cannot construct the component through "New"; it reports a Lua error.
    int num = LuaDLL.luaL_error(L, "EffectPlayer class does not have a constructor function");
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int GetClassType(IntPtr L)
  {
    // Pushes the cached Type as one result.
    LuaScriptMgr.Push(L, EffectPlayerWrap.classType);
    return 1;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int get_IsPlay(IntPtr L)
  {
    // Slot 1 holds the object being indexed. A non-null object of another type would make the cast
    // below throw.
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    // The cast to UnityEngine.Object selects Unity's overloaded ==, which also treats a destroyed
    // component as null, not just a missing reference.
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      // A table in slot 1 means a plain Lua table was indexed with a name it lacks. Anything else,
      // typically nil, gets the "nil value" message.
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name IsPlay");
      else
        num = LuaDLL.luaL_error(L, "attempt to index IsPlay on a nil value");
    }
    // One boolean is pushed, so the getter returns 1.
    LuaScriptMgr.Push(L, effectPlayer.IsPlay);
    return 1;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int get_EffectName(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name EffectName");
      else
        num = LuaDLL.luaL_error(L, "attempt to index EffectName on a nil value");
    }
    // The string is pushed as one result, the same way IsPlay pushes its boolean.
    LuaScriptMgr.Push(L, effectPlayer.EffectName);
    return 1;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int get_BaseWidget(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name BaseWidget");
      else
        num = LuaDLL.luaL_error(L, "attempt to index BaseWidget on a nil value");
    }
    // The widget is pushed through the UnityEngine.Object overload of Push.
    LuaScriptMgr.Push(L, (UnityEngine.Object) effectPlayer.BaseWidget);
    return 1;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int get_BaseWidgetRenderQueueOffset(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name BaseWidgetRenderQueueOffset");
      else
        num = LuaDLL.luaL_error(L, "attempt to index BaseWidgetRenderQueueOffset on a nil value");
    }
    // Pushes the offset as a Lua number.
    LuaScriptMgr.Push(L, effectPlayer.BaseWidgetRenderQueueOffset);
    return 1;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int get_RenderQueue(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name RenderQueue");
      else
        num = LuaDLL.luaL_error(L, "attempt to index RenderQueue on a nil value");
    }
    // Pushes the current render queue value as a Lua number.
    LuaScriptMgr.Push(L, effectPlayer.RenderQueue);
    return 1;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int set_IsPlay(IntPtr L)
  {
    // Setters follow the same receiver check as the getters, with the same two error messages.
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name IsPlay");
      else
        num = LuaDLL.luaL_error(L, "attempt to index IsPlay on a nil value");
    }
    // Assignment calls come in as (object, key, value), so the new value sits in slot 3, not slot
    // 2.
    effectPlayer.IsPlay = LuaScriptMgr.GetBoolean(L, 3);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int set_EffectName(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name EffectName");
      else
        num = LuaDLL.luaL_error(L, "attempt to index EffectName on a nil value");
    }
    // The string for the new name is also read from slot 3.
    effectPlayer.EffectName = LuaScriptMgr.GetString(L, 3);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int set_BaseWidget(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name BaseWidget");
      else
        num = LuaDLL.luaL_error(L, "attempt to index BaseWidget on a nil value");
    }
    // Slot 3 is fetched with UIWidget as the expected type and then cast to UIWidget.
    effectPlayer.BaseWidget = (UIWidget) LuaScriptMgr.GetUnityObject(L, 3, typeof (UIWidget));
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int set_BaseWidgetRenderQueueOffset(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name BaseWidgetRenderQueueOffset");
      else
        num = LuaDLL.luaL_error(L, "attempt to index BaseWidgetRenderQueueOffset on a nil value");
    }
    // Lua numbers are doubles, and the int cast truncates toward zero. For example, 2.9 becomes 2
    // and -2.9 becomes -2.
    effectPlayer.BaseWidgetRenderQueueOffset = (int) LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int set_RenderQueue(IntPtr L)
  {
    object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
    EffectPlayer effectPlayer = (EffectPlayer) luaObject;
    if ((UnityEngine.Object) effectPlayer == (UnityEngine.Object) null)
    {
      LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
      int num;
      if (luaTypes == LuaTypes.LUA_TTABLE)
        num = LuaDLL.luaL_error(L, "unknown member name RenderQueue");
      else
        num = LuaDLL.luaL_error(L, "attempt to index RenderQueue on a nil value");
    }
    // Same truncation as the offset setter: 3000.7 stores 3000.
    effectPlayer.RenderQueue = (int) LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int RunRenderQueue(IntPtr L)
  {
    // The count includes the receiver, so 1 means the method takes no arguments from Lua.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).RunRenderQueue();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int SetRenderQueue(IntPtr L)
  {
    // Takes only the receiver and pushes nothing back.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).SetRenderQueue();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int PlayWithEffectEndCallBackFunction(IntPtr L)
  {
    // Two slots are expected: the receiver and one function argument.
    LuaScriptMgr.CheckArgsCount(L, 2);
    EffectPlayer unityObjectSelf = (EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer");
    // Slot 2 is wrapped as a LuaFunction handle and passed to the component.
    LuaFunction luaFunction = LuaScriptMgr.GetLuaFunction(L, 2);
    unityObjectSelf.PlayWithEffectEndCallBackFunction(luaFunction);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int SetBaseGameObject(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 2);
    EffectPlayer unityObjectSelf = (EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer");
    // Slot 2 is read with GameObject as the expected type before it is passed on.
    UnityEngine.GameObject unityObject = (UnityEngine.GameObject) LuaScriptMgr.GetUnityObject(L, 2, typeof (UnityEngine.GameObject));
    unityObjectSelf.SetBaseGameObject(unityObject);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int RegisterInstanceEffectEndCallBack(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 2);
    EffectPlayer unityObjectSelf = (EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer");
    // Same argument shape as PlayWithEffectEndCallBackFunction: receiver in slot 1, Lua function
    // in slot 2.
    LuaFunction luaFunction = LuaScriptMgr.GetLuaFunction(L, 2);
    unityObjectSelf.RegisterInstanceEffectEndCallBack(luaFunction);
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int UnRegisterEffectEndCallBack(IntPtr L)
  {
    // Takes only the receiver, so no function handle is read here.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).UnRegisterEffectEndCallBack();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int PlayEffect(IntPtr L)
  {
    // Receiver only; returns no values to Lua.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).PlayEffect();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int StopEffect(IntPtr L)
  {
    // Receiver only; returns no values to Lua.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).StopEffect();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int RestartEffect(IntPtr L)
  {
    // Receiver only; returns no values to Lua.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).RestartEffect();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int CreateEffect(IntPtr L)
  {
    // CreateEffect takes no name, while CreateEffectWithName reads one from slot 2.
    LuaScriptMgr.CheckArgsCount(L, 1);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).CreateEffect();
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int CreateEffectWithName(IntPtr L)
  {
    // The name in slot 2 is read with GetLuaString.
    LuaScriptMgr.CheckArgsCount(L, 2);
    ((EffectPlayer) LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectPlayer")).CreateEffectWithName(LuaScriptMgr.GetLuaString(L, 2));
    return 0;
  }

		[MonoPInvokeCallback(typeof (LuaCSFunction))]
  private static int Lua_Eq(IntPtr L)
  {
    // Lua passes both operands of == to the __eq metamethod, so exactly two slots are required.
    LuaScriptMgr.CheckArgsCount(L, 2);
    // The as cast gives null for any operand that is not a UnityEngine.Object, rather than
    // throwing.
    UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
    UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
    // Unity's == is used here, so a destroyed object equals null. Two operands that both come out
    // null, for example two non-Unity values, compare as equal.
    int num = @object == object2 ? 1 : 0;
    // The result is pushed as one Lua boolean.
    LuaScriptMgr.Push(L, num != 0);
    return 1;
  }
}
