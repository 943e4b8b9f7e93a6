/*
 * Turns Lua functions into typed .NET delegates so that scripts can be hooked into C# callbacks
 * and events. Register fills a static table that maps each delegate type to a factory.
 * CreateDelegate looks up the requested type and runs the matching factory, which returns a lambda
 * that closes over the LuaFunction. When that lambda fires, it pushes its arguments onto the Lua
 * stack between BeginPCall and EndPCall and calls the script; for delegates with a return value,
 * it converts the script's first result back to the .NET type. Register must run before
 * CreateDelegate, and Clear empties the table so that Register can run again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// The class holds no state apart from dict. Every factory below is public and static, so code can
/// call one directly and skip the table lookup in CreateDelegate.
/// </summary>
public static class DelegateFactory
{
    /// <summary>
    /// Keyed by the exact closed delegate Type, with no base-type or generic-definition matching,
    /// so Action&lt;int&gt; and Action&lt;int, int&gt; each need their own entry. Only Register
    /// fills it and only Clear empties it.
    /// </summary>
    static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

    [NoToLuaAttribute]
    public static void Register(IntPtr L)
    {
        // Dictionary.Add throws ArgumentException when the key is already present. A second
        // Register with no Clear in between therefore fails on this very first entry, and the
        // table stays as it was.
        dict.Add(typeof(Action<GameObject>), new DelegateValue(Action_GameObject));
        dict.Add(typeof(Action), new DelegateValue(Action));
        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateValue(UnityEngine_Events_UnityAction));
        dict.Add(typeof(System.Reflection.MemberFilter), new DelegateValue(System_Reflection_MemberFilter));
        dict.Add(typeof(System.Reflection.TypeFilter), new DelegateValue(System_Reflection_TypeFilter));
        dict.Add(typeof(TestLuaDelegate.VoidDelegate), new DelegateValue(TestLuaDelegate_VoidDelegate));
        dict.Add(typeof(AudioClip.PCMReaderCallback), new DelegateValue(AudioClip_PCMReaderCallback));
        dict.Add(typeof(AudioClip.PCMSetPositionCallback), new DelegateValue(AudioClip_PCMSetPositionCallback));
        dict.Add(typeof(Application.LogCallback), new DelegateValue(Application_LogCallback));
        dict.Add(typeof(Framework.HttpMessageManager.OnPostCallBack), new DelegateValue(Framework_HttpMessageManager_OnPostCallBack));
        dict.Add(typeof(Framework.NetMsgDispatcher.HandleCallBack), new DelegateValue(Framework_NetMsgDispatcher_HandleCallBack));
        dict.Add(typeof(Framework.NetManager.ConnectCallBack), new DelegateValue(Framework_NetManager_ConnectCallBack));
        dict.Add(typeof(Framework.NetManager.HandleNetExceptionCallBack), new DelegateValue(Framework_NetManager_HandleNetExceptionCallBack));
        dict.Add(typeof(LuaEventBridge.OnReceiveEventHandler), new DelegateValue(LuaEventBridge_OnReceiveEventHandler));
        dict.Add(typeof(Action<UnityEngine.AudioClip>), new DelegateValue(Action_AudioClip));
        dict.Add(typeof(UIEventListener.VoidDelegate), new DelegateValue(UIEventListener_VoidDelegate));
        dict.Add(typeof(UIEventListener.BoolDelegate), new DelegateValue(UIEventListener_BoolDelegate));
        dict.Add(typeof(UIEventListener.FloatDelegate), new DelegateValue(UIEventListener_FloatDelegate));
        dict.Add(typeof(UIEventListener.VectorDelegate), new DelegateValue(UIEventListener_VectorDelegate));
        dict.Add(typeof(UIEventListener.ObjectDelegate), new DelegateValue(UIEventListener_ObjectDelegate));
        dict.Add(typeof(UIEventListener.KeyCodeDelegate), new DelegateValue(UIEventListener_KeyCodeDelegate));
        dict.Add(typeof(UIWidget.OnDimensionsChanged), new DelegateValue(UIWidget_OnDimensionsChanged));
        dict.Add(typeof(UIWidget.OnPostFillCallback), new DelegateValue(UIWidget_OnPostFillCallback));
        dict.Add(typeof(UIDrawCall.OnRenderCallback), new DelegateValue(UIDrawCall_OnRenderCallback));
        dict.Add(typeof(UIWidget.HitCheck), new DelegateValue(UIWidget_HitCheck));
        dict.Add(typeof(UIGrid.OnReposition), new DelegateValue(UIGrid_OnReposition));
        // Each closed generic type, such as Comparison of Transform or Comparison of GameObject,
        // is a distinct key, so every element type needs its own factory.
        dict.Add(typeof(Comparison<UnityEngine.Transform>), new DelegateValue(Comparison_Transform));
        dict.Add(typeof(UIPopupList.LegacyEvent), new DelegateValue(UIPopupList_LegacyEvent));
        dict.Add(typeof(UIToggle.Validate), new DelegateValue(UIToggle_Validate));
        dict.Add(typeof(EventDelegate.Callback), new DelegateValue(EventDelegate_Callback));
        dict.Add(typeof(UIPanel.OnGeometryUpdated), new DelegateValue(UIPanel_OnGeometryUpdated));
        dict.Add(typeof(UIPanel.OnClippingMoved), new DelegateValue(UIPanel_OnClippingMoved));
        dict.Add(typeof(UIScrollView.OnDragNotification), new DelegateValue(UIScrollView_OnDragNotification));
        dict.Add(typeof(Predicate<UnityEngine.GameObject>), new DelegateValue(Predicate_GameObject));
        dict.Add(typeof(Comparison<UnityEngine.GameObject>), new DelegateValue(Comparison_GameObject));
        dict.Add(typeof(Action<TouchEvent>), new DelegateValue(Action_TouchEvent));
        dict.Add(typeof(Action<TouchEventBase>), new DelegateValue(Action_TouchEventBase));
        dict.Add(typeof(UIProgressBar.OnDragFinished), new DelegateValue(UIProgressBar_OnDragFinished));
        dict.Add(typeof(UIInput.OnValidate), new DelegateValue(UIInput_OnValidate));
        dict.Add(typeof(UIEventSender.EventSenderClickEvt), new DelegateValue(UIEventSender_EventSenderClickEvt));
        dict.Add(typeof(UIEventSender.EventSenderPressEvt), new DelegateValue(UIEventSender_EventSenderPressEvt));
        dict.Add(typeof(UIEventSender.EventSenderLongPressBeginEvt), new DelegateValue(UIEventSender_EventSenderLongPressBeginEvt));
        dict.Add(typeof(UIEventSender.EventSenderLongPressUpEvt), new DelegateValue(UIEventSender_EventSenderLongPressUpEvt));
        dict.Add(typeof(EventHandler<UIEventArgs>), new DelegateValue(EventHandler_UIEventArgs));
        dict.Add(typeof(UICamera.GetKeyStateFunc), new DelegateValue(UICamera_GetKeyStateFunc));
        dict.Add(typeof(UICamera.GetAxisFunc), new DelegateValue(UICamera_GetAxisFunc));
        dict.Add(typeof(UICamera.GetAnyKeyFunc), new DelegateValue(UICamera_GetAnyKeyFunc));
        dict.Add(typeof(UICamera.OnScreenResize), new DelegateValue(UICamera_OnScreenResize));
        dict.Add(typeof(UICamera.OnCustomInput), new DelegateValue(UICamera_OnCustomInput));
        dict.Add(typeof(UICamera.OnSchemeChange), new DelegateValue(UICamera_OnSchemeChange));
        dict.Add(typeof(UICamera.VoidDelegate), new DelegateValue(UICamera_VoidDelegate));
        dict.Add(typeof(UICamera.BoolDelegate), new DelegateValue(UICamera_BoolDelegate));
        dict.Add(typeof(UICamera.FloatDelegate), new DelegateValue(UICamera_FloatDelegate));
        dict.Add(typeof(UICamera.VectorDelegate), new DelegateValue(UICamera_VectorDelegate));
        dict.Add(typeof(UICamera.ObjectDelegate), new DelegateValue(UICamera_ObjectDelegate));
        dict.Add(typeof(UICamera.KeyCodeDelegate), new DelegateValue(UICamera_KeyCodeDelegate));
        dict.Add(typeof(UICamera.MoveDelegate), new DelegateValue(UICamera_MoveDelegate));
        dict.Add(typeof(UICamera.GetTouchCountCallback), new DelegateValue(UICamera_GetTouchCountCallback));
        dict.Add(typeof(UICamera.GetTouchCallback), new DelegateValue(UICamera_GetTouchCallback));
        // Action<Transform> here and Action<UnityEngine.Transform> in Action_Transform name the
        // same type, so the key and the factory agree.
        dict.Add(typeof(Action<Transform>), new DelegateValue(Action_Transform));
        dict.Add(typeof(BattleActorComponent.OnTriggerEvent), new DelegateValue(BattleActorComponent_OnTriggerEvent));
        // Action<int, int> and Action<int> below are unrelated keys; a lookup for one never finds
        // the other.
        dict.Add(typeof(Action<int, int>), new DelegateValue(Action_int_int));
        dict.Add(typeof(BattleUnitActorComponent.OnRotateProcessEnd), new DelegateValue(BattleUnitActorComponent_OnRotateProcessEnd));
        dict.Add(typeof(EventHandler<MousePressArgs>), new DelegateValue(EventHandler_MousePressArgs));
        dict.Add(typeof(EventHandler<MouseTooltipArgs>), new DelegateValue(EventHandler_MouseTooltipArgs));
        // typeof(Action<int>) is the same Type as the Action<Int32> built in Action_int.
        dict.Add(typeof(Action<int>), new DelegateValue(Action_int));
        dict.Add(typeof(Action<GameObjProperty>), new DelegateValue(Action_GameObjProperty));
        dict.Add(typeof(UITable.OnReposition), new DelegateValue(UITable_OnReposition));
        dict.Add(typeof(Action<object>), new DelegateValue(Action_object));
        dict.Add(typeof(Predicate<EventDelegate>), new DelegateValue(Predicate_EventDelegate));
        dict.Add(typeof(Action<EventDelegate>), new DelegateValue(Action_EventDelegate));
        dict.Add(typeof(Comparison<EventDelegate>), new DelegateValue(Comparison_EventDelegate));
        dict.Add(typeof(Action<bool>), new DelegateValue(Action_bool));
        dict.Add(typeof(Action<bool, string>), new DelegateValue(Action_bool_string));
        // The two HOTween callback types are registered separately: one takes no parameters and
        // the other takes one.
        dict.Add(typeof(Holoville.HOTween.Core.TweenDelegate.TweenCallback), new DelegateValue(Holoville_HOTween_Core_TweenDelegate_TweenCallback));
        dict.Add(typeof(Holoville.HOTween.Core.TweenDelegate.TweenCallbackWParms), new DelegateValue(Holoville_HOTween_Core_TweenDelegate_TweenCallbackWParms));
    }

    [NoToLuaAttribute]
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        DelegateValue target = null;

        // A null t makes Dictionary.TryGetValue throw ArgumentNullException, so that case never
        // reaches the log below.
        if (!dict.TryGetValue(t, out target))
        {
            // An unregistered type lands here and is logged by its full name. This includes any
            // type asked for before Register or after Clear.
            Debugger.LogError("Delegate {0} not register", t.FullName);
            // Callers get null back instead of an exception and must check it before subscribing
            // the result.
            return null;
        }

        // The factory runs on every call, so two requests for the same type and function give two
        // separate closures that do not compare equal. To remove a handler with -=, a caller must
        // keep and reuse the instance that was added.
        return target(func);
    }
    
    /// <summary>
    /// Signature shared by every factory. It takes the Lua function and returns a delegate whose
    /// runtime type matches the key it is stored under in dict.
    /// </summary>
    private delegate Delegate DelegateValue(LuaFunction func);

    public static Delegate Action_GameObject(LuaFunction func)
    {
        // The lambda captures func, so the LuaFunction stays referenced for as long as the
        // returned delegate is.
        Action<GameObject> fn = (param0) =>
        {
            // BeginPCall returns a stack position. That same value is passed unchanged to PCall
            // and to EndPCall, which pairs this call's begin with its end.
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            // PCall's second argument is the number of values pushed since BeginPCall; here it is
            // one, the GameObject.
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    /// <summary>
    /// Parameterless delegates use func.Call() instead of the explicit BeginPCall, PCall and
    /// EndPCall sequence.
    /// </summary>
    public static Delegate Action(LuaFunction func)
    {
        Action fn = () =>
        {
            // Any values the script returns are discarded, because Action has no result.
            func.Call();
        };
        return fn;
    }

    public static Delegate UnityEngine_Events_UnityAction(LuaFunction func)
    {
        // UnityAction takes no parameters either, so it follows the same Call() route as Action.
        UnityEngine.Events.UnityAction fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate System_Reflection_MemberFilter(LuaFunction func)
    {
        // Wraps the reflection callback that takes a MemberInfo and a filter-criteria object.
        // Type.FindMembers calls it once per candidate member and keeps the member when it returns
        // true.
        System.Reflection.MemberFilter fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            // The MemberInfo goes through PushObject and the object-typed criteria through
            // PushVarObject; each push overload follows the parameter's static type.
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            LuaScriptMgr.PushVarObject(func.GetLuaState(), param1);
            func.PCall(top, 2);
            // PopValues collects the script's results counted from top. It runs before EndPCall is
            // given that same top, so the results are read first.
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // An unboxing cast, so the first result must be a boxed bool. A null first result
            // throws NullReferenceException, any other type throws InvalidCastException, and an
            // empty result array throws IndexOutOfRangeException.
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate System_Reflection_TypeFilter(LuaFunction func)
    {
        // Used by Type.FindInterfaces. Unlike MemberFilter, the Type argument goes through the
        // overloaded Push rather than PushObject.
        System.Reflection.TypeFilter fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.PushVarObject(func.GetLuaState(), param1);
            func.PCall(top, 2);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // Same rule as MemberFilter: the script must return a boolean first.
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate TestLuaDelegate_VoidDelegate(LuaFunction func)
    {
        // One argument in, no result out. param0 takes whichever Push overload matches the
        // delegate's parameter type.
        TestLuaDelegate.VoidDelegate fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate AudioClip_PCMReaderCallback(LuaFunction func)
    {
        // Unity calls this to fill a streamed AudioClip's float sample buffer. The buffer is
        // handed over with PushArray, the only array push in this class.
        AudioClip.PCMReaderCallback fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushArray(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate AudioClip_PCMSetPositionCallback(LuaFunction func)
    {
        // Unity passes the new sample position as an int when a streamed clip seeks.
        AudioClip.PCMSetPositionCallback fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Application_LogCallback(LuaFunction func)
    {
        // Matches Unity's log callback. The message, the stack trace and the LogType are pushed in
        // that order and become the script's first three arguments.
        Application.LogCallback fn = (param0, param1, param2) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            LuaScriptMgr.Push(func.GetLuaState(), param2);
            func.PCall(top, 3);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Framework_HttpMessageManager_OnPostCallBack(LuaFunction func)
    {
        // A single-argument wrapper that discards any value the script returns.
        Framework.HttpMessageManager.OnPostCallBack fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Framework_NetMsgDispatcher_HandleCallBack(LuaFunction func)
    {
        // The only Framework callback here that pushes its argument with PushObject; the overload
        // follows the parameter's static type.
        Framework.NetMsgDispatcher.HandleCallBack fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Framework_NetManager_ConnectCallBack(LuaFunction func)
    {
        // One argument via Push; the result is ignored, as with the other Framework callbacks.
        Framework.NetManager.ConnectCallBack fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Framework_NetManager_HandleNetExceptionCallBack(LuaFunction func)
    {
        // Two arguments, both pushed with typed Push overloads in declaration order, and PCall is
        // told 2 to match.
        Framework.NetManager.HandleNetExceptionCallBack fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate LuaEventBridge_OnReceiveEventHandler(LuaFunction func)
    {
        // Both event arguments are forwarded in declaration order, and nothing is read back from
        // the script.
        LuaEventBridge.OnReceiveEventHandler fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Action_AudioClip(LuaFunction func)
    {
        // One AudioClip argument; the script's result is ignored.
        Action<AudioClip> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventListener_VoidDelegate(LuaFunction func)
    {
        // The UIEventListener wrappers from here to KeyCodeDelegate push each parameter in
        // declaration order with one Push per parameter. They never read a result.
        UIEventListener.VoidDelegate fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventListener_BoolDelegate(LuaFunction func)
    {
        // Two parameters, so PCall receives 2; the second value's Push overload follows the
        // delegate's declared type.
        UIEventListener.BoolDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventListener_FloatDelegate(LuaFunction func)
    {
        // Same shape as BoolDelegate; only the static type of the second parameter differs, which
        // selects a different Push overload.
        UIEventListener.FloatDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventListener_VectorDelegate(LuaFunction func)
    {
        // Same two-push shape; the pushes stay in declaration order so that the script's
        // parameters line up.
        UIEventListener.VectorDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventListener_ObjectDelegate(LuaFunction func)
    {
        // Both values go through Push, selected by their static types.
        UIEventListener.ObjectDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventListener_KeyCodeDelegate(LuaFunction func)
    {
        // Two pushes, then PCall with 2, and no result is read.
        UIEventListener.KeyCodeDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIWidget_OnDimensionsChanged(LuaFunction func)
    {
        // No parameters, so Call() is used and any return value is dropped.
        UIWidget.OnDimensionsChanged fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate UIWidget_OnPostFillCallback(LuaFunction func)
    {
        // Five arguments: the first two go through Push and the last three through PushObject,
        // following their static types. PCall gets 5 to match.
        UIWidget.OnPostFillCallback fn = (param0, param1, param2, param3, param4) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            LuaScriptMgr.PushObject(func.GetLuaState(), param2);
            LuaScriptMgr.PushObject(func.GetLuaState(), param3);
            LuaScriptMgr.PushObject(func.GetLuaState(), param4);
            func.PCall(top, 5);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIDrawCall_OnRenderCallback(LuaFunction func)
    {
        // One argument; nothing is returned to the caller.
        UIDrawCall.OnRenderCallback fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIWidget_HitCheck(LuaFunction func)
    {
        // This wrapper does return a value: the script's first result decides the hit test.
        UIWidget.HitCheck fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // The result must be a boxed bool, under the same unboxing rules as the reflection
            // filters above.
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate UIGrid_OnReposition(LuaFunction func)
    {
        // No parameters; Call() ignores any script result.
        UIGrid.OnReposition fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate Comparison_Transform(LuaFunction func)
    {
        // A sorting comparison: the script returns a negative number, zero or a positive number to
        // put param0 before, level with, or after param1.
        Comparison<UnityEngine.Transform> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // Convert.ToInt32 accepts any IConvertible number, so a double 1.0 becomes 1. A
            // fractional double rounds to the nearest integer, with ties going to the even
            // neighbor: 0.5 becomes 0 and 1.5 becomes 2. A null result becomes 0.
            return Convert.ToInt32(objs[0]);
        };
        return fn;
    }

    public static Delegate UIPopupList_LegacyEvent(LuaFunction func)
    {
        // One argument; no result is read.
        UIPopupList.LegacyEvent fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIToggle_Validate(LuaFunction func)
    {
        // The script's boolean result is handed straight back to the caller.
        UIToggle.Validate fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // The first result must unbox as bool; null or another type throws.
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate EventDelegate_Callback(LuaFunction func)
    {
        // No parameters; Call() discards any returned values.
        EventDelegate.Callback fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate UIPanel_OnGeometryUpdated(LuaFunction func)
    {
        // No parameters, same Call() route.
        UIPanel.OnGeometryUpdated fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate UIPanel_OnClippingMoved(LuaFunction func)
    {
        // One argument pushed with Push, and no result.
        UIPanel.OnClippingMoved fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIScrollView_OnDragNotification(LuaFunction func)
    {
        // No parameters, same Call() route.
        UIScrollView.OnDragNotification fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate Predicate_GameObject(LuaFunction func)
    {
        // A predicate for list searches such as Find or RemoveAll, called once per element.
        Predicate<UnityEngine.GameObject> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // The first script result must be a boxed bool.
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate Comparison_GameObject(LuaFunction func)
    {
        // Pushes both GameObjects in order, so the script's first parameter is param0.
        Comparison<UnityEngine.GameObject> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // Same integer conversion as Comparison_Transform: a result of 2.5 gives 2, 3.5 gives
            // 4, and null gives 0.
            return Convert.ToInt32(objs[0]);
        };
        return fn;
    }

    public static Delegate Action_TouchEvent(LuaFunction func)
    {
        // This one and Action_TouchEventBase push with PushObject, whereas the GameObject and
        // Transform wrappers use Push; the overload follows the parameter type.
        Action<TouchEvent> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Action_TouchEventBase(LuaFunction func)
    {
        // The same as Action_TouchEvent, but keyed by the base type, so it is a separate
        // registration.
        Action<TouchEventBase> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIProgressBar_OnDragFinished(LuaFunction func)
    {
        // No parameters; Call() is enough.
        UIProgressBar.OnDragFinished fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    /// <summary>
    /// The script returns the character's code as a number. The input passes that character on in
    /// place of the one typed.
    /// </summary>
    public static Delegate UIInput_OnValidate(LuaFunction func)
    {
        UIInput.OnValidate fn = (param0, param1, param2) =>
        {
            int top = func.BeginPCall();
            // The three arguments are pushed in declaration order and become the script's first
            // three parameters.
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            LuaScriptMgr.Push(func.GetLuaState(), param2);
            func.PCall(top, 3);
            // Results are popped before EndPCall, as in every result-returning wrapper here.
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // The number is converted to int and then cast to char: 65 gives 'A', 0 gives the null
            // character, and 97.6 rounds to 98, giving 'b'.
            return (char)Convert.ToInt32(objs[0]);
        };
        return fn;
    }

    public static Delegate UIEventSender_EventSenderClickEvt(LuaFunction func)
    {
        // One argument; no result.
        UIEventSender.EventSenderClickEvt fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventSender_EventSenderPressEvt(LuaFunction func)
    {
        // Two arguments in declaration order; no result.
        UIEventSender.EventSenderPressEvt fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventSender_EventSenderLongPressBeginEvt(LuaFunction func)
    {
        // One argument; no result.
        UIEventSender.EventSenderLongPressBeginEvt fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UIEventSender_EventSenderLongPressUpEvt(LuaFunction func)
    {
        // One argument; no result.
        UIEventSender.EventSenderLongPressUpEvt fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate EventHandler_UIEventArgs(LuaFunction func)
    {
        // The EventHandler pattern: the object-typed sender goes through PushVarObject and the
        // typed args through PushObject.
        EventHandler<UIEventArgs> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushVarObject(func.GetLuaState(), param0);
            LuaScriptMgr.PushObject(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_GetKeyStateFunc(LuaFunction func)
    {
        // The script reports a key state. Its first result must be a boxed bool.
        UICamera.GetKeyStateFunc fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate UICamera_GetAxisFunc(LuaFunction func)
    {
        // Returns a float to the caller.
        UICamera.GetAxisFunc fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // Convert.ToSingle narrows whatever number the script returns to float; a null result
            // becomes 0.
            return Convert.ToSingle(objs[0]);
        };
        return fn;
    }

    public static Delegate UICamera_GetAnyKeyFunc(LuaFunction func)
    {
        // No parameters, so the plain Call() is used and its returned array supplies the value.
        UICamera.GetAnyKeyFunc fn = () =>
        {
            object[] objs = func.Call();
            // objs[0] must be a boxed bool; an empty array throws IndexOutOfRangeException.
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate UICamera_OnScreenResize(LuaFunction func)
    {
        // No parameters; any result is ignored.
        UICamera.OnScreenResize fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate UICamera_OnCustomInput(LuaFunction func)
    {
        // No parameters; any result is ignored.
        UICamera.OnCustomInput fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate UICamera_OnSchemeChange(LuaFunction func)
    {
        // No parameters; any result is ignored.
        UICamera.OnSchemeChange fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate UICamera_VoidDelegate(LuaFunction func)
    {
        // One argument; any result is ignored.
        UICamera.VoidDelegate fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_BoolDelegate(LuaFunction func)
    {
        // Two arguments in order; PCall is given 2.
        UICamera.BoolDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_FloatDelegate(LuaFunction func)
    {
        // Two arguments; the second uses the Push overload for its declared type.
        UICamera.FloatDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_VectorDelegate(LuaFunction func)
    {
        // Two arguments in declaration order; no result.
        UICamera.VectorDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_ObjectDelegate(LuaFunction func)
    {
        // Two arguments in declaration order; no result.
        UICamera.ObjectDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_KeyCodeDelegate(LuaFunction func)
    {
        // Two arguments in declaration order; no result.
        UICamera.KeyCodeDelegate fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_MoveDelegate(LuaFunction func)
    {
        // One argument; no result.
        UICamera.MoveDelegate fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UICamera_GetTouchCountCallback(LuaFunction func)
    {
        // Same Call() route as GetAnyKeyFunc, but the first result is converted with
        // Convert.ToInt32, so 2.0 becomes 2 and null becomes 0.
        UICamera.GetTouchCountCallback fn = () =>
        {
            object[] objs = func.Call();
            return Convert.ToInt32(objs[0]);
        };
        return fn;
    }

    public static Delegate UICamera_GetTouchCallback(LuaFunction func)
    {
        // The value passed in is pushed, and the script must return a UICamera.Touch.
        UICamera.GetTouchCallback fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            // A plain cast: a non-null result of another type throws InvalidCastException.
            return (UICamera.Touch)objs[0];
        };
        return fn;
    }

    public static Delegate Action_Transform(LuaFunction func)
    {
        // One Transform pushed with Push; no result.
        Action<UnityEngine.Transform> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate BattleActorComponent_OnTriggerEvent(LuaFunction func)
    {
        // Two arguments in declaration order; no result.
        BattleActorComponent.OnTriggerEvent fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Action_int_int(LuaFunction func)
    {
        // Both ints are pushed in order; PCall receives 2.
        Action<int, int> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate BattleUnitActorComponent_OnRotateProcessEnd(LuaFunction func)
    {
        // One argument; no result.
        BattleUnitActorComponent.OnRotateProcessEnd fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate EventHandler_MousePressArgs(LuaFunction func)
    {
        // Same split as EventHandler_UIEventArgs: PushVarObject for the sender, PushObject for the
        // args.
        EventHandler<MousePressArgs> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushVarObject(func.GetLuaState(), param0);
            LuaScriptMgr.PushObject(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate EventHandler_MouseTooltipArgs(LuaFunction func)
    {
        // Same split as EventHandler_UIEventArgs: PushVarObject for the sender, PushObject for the
        // args.
        EventHandler<MouseTooltipArgs> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushVarObject(func.GetLuaState(), param0);
            LuaScriptMgr.PushObject(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Action_int(LuaFunction func)
    {
        // Action<Int32> is the same closed type as the Action<int> key in Register.
        Action<Int32> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Action_GameObjProperty(LuaFunction func)
    {
        // The argument goes through PushObject; no result.
        Action<GameObjProperty> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate UITable_OnReposition(LuaFunction func)
    {
        // No parameters; Call() ignores any result.
        UITable.OnReposition fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate Action_object(LuaFunction func)
    {
        // The parameter is statically typed object, so it goes through PushVarObject, as the
        // EventHandler senders do.
        Action<System.Object> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushVarObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Predicate_EventDelegate(LuaFunction func)
    {
        // The EventDelegate is pushed with PushObject. The script's first result must be a boxed
        // bool.
        Predicate<EventDelegate> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            return (bool)objs[0];
        };
        return fn;
    }

    public static Delegate Action_EventDelegate(LuaFunction func)
    {
        // One EventDelegate pushed with PushObject; no result.
        Action<EventDelegate> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Comparison_EventDelegate(LuaFunction func)
    {
        // Both EventDelegates go through PushObject. The result follows the same Convert.ToInt32
        // rounding as the other comparisons.
        Comparison<EventDelegate> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            LuaScriptMgr.PushObject(func.GetLuaState(), param1);
            func.PCall(top, 2);
            object[] objs = func.PopValues(top);
            func.EndPCall(top);
            return Convert.ToInt32(objs[0]);
        };
        return fn;
    }

    public static Delegate Action_bool(LuaFunction func)
    {
        // One bool pushed with Push; no result.
        Action<bool> fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Action_bool_string(LuaFunction func)
    {
        // The bool and then the string, in that order, so the script receives them as its first
        // two arguments.
        Action<bool, string> fn = (param0, param1) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.Push(func.GetLuaState(), param0);
            LuaScriptMgr.Push(func.GetLuaState(), param1);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
        return fn;
    }

    public static Delegate Holoville_HOTween_Core_TweenDelegate_TweenCallback(LuaFunction func)
    {
        // The parameterless tween callback; Call() ignores any returned values.
        Holoville.HOTween.Core.TweenDelegate.TweenCallback fn = () =>
        {
            func.Call();
        };
        return fn;
    }

    public static Delegate Holoville_HOTween_Core_TweenDelegate_TweenCallbackWParms(LuaFunction func)
    {
        // The tween's parameter object goes through PushObject, and nothing is read back.
        Holoville.HOTween.Core.TweenDelegate.TweenCallbackWParms fn = (param0) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushObject(func.GetLuaState(), param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };
        return fn;
    }
    /// <summary>
    /// Empties the table so that Register can run again without duplicate-key exceptions. Until it
    /// does, CreateDelegate logs an error and returns null for every type. Delegates built earlier
    /// keep working, because each one holds its own LuaFunction rather than a reference to the
    /// table.
    /// </summary>
    public static void Clear()
    {
        dict.Clear();
    }
}
