/*
 * Connects C# to a Lua state: Bind hands the state pointer to each wrap class's static Register,
 * one call per wrapped type, in alphabetical order of the wrap names. Types inside a namespace
 * appear with their dots turned into underscores, so Framework.HttpMessageManager is registered by
 * Framework_HttpMessageManagerWrap.
 */
using System;

/// <summary>
/// Registers every wrapped class with a new Lua state. uLua generates this list from the wrap
/// files.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// L is passed unchanged to every Register call, and each call adds its class's methods and
    /// fields to that state, so a class missing from this list cannot be reached from Lua scripts.
    /// </summary>
    public static void Bind(IntPtr L)
    {
        ActorIdentifyMgrWrap.Register(L);
        AnimationSysytem_BattleActorAnimationControllerWrap.Register(L);
        AnimationSysytem_BattleActorAnimationStateWrap.Register(L);
        BattleActorComponentWrap.Register(L);
        BattleActorDebugWrap.Register(L);
        BattleBaseBuildingActorComponetWrap.Register(L);
        BattleEggActorComponetWrap.Register(L);
        BattleMissileActorComponentWrap.Register(L);
        BattleUnitActorAgentProxyWrap.Register(L);
        BattleUnitActorComponentWrap.Register(L);
        BattleUnitActorHudComponentWrap.Register(L);
        CallLuaScriptWrap.Register(L);
        CameraFollowWrap.Register(L);
        ClientReportWrap.Register(L);
        DamageTextEffectControllerWrap.Register(L);
        DamageTextEffectCustomLabalCtrlWrap.Register(L);
        DamageTextEffectUILabelWrap.Register(L);
        EffectPlayerWrap.Register(L);
        ExhibitUnitComponentWrap.Register(L);
        ExtensionToolWrap.Register(L);
        ExtensionsWrap.Register(L);
        Framework_AudioManagerWrap.Register(L);
        Framework_AutoDestroySoundWrap.Register(L);
        Framework_CameraShakeWrap.Register(L);
        // Makes HttpMessageManager reachable from Lua, the class whose LuaTable overload of Post
        // turns a Lua table into form fields.
        Framework_HttpMessageManagerWrap.Register(L);
        Framework_NetManagerWrap.Register(L);
        Framework_NetMsgWrap.Register(L);
        // GameConsole's SendGmMessage reaches Lua by calling the global function
        // GameConsole_SendGmMessage; this registration goes the other way, from Lua to the
        // console.
        GameConsoleWrap.Register(L);
        GameObjPropertyWrap.Register(L);
        Holoville_HOTween_HOTweenWrap.Register(L);
        Holoville_HOTween_TweenParmsWrap.Register(L);
        LabelValueAnimationWrap.Register(L);
        List_EventDelegateWrap.Register(L);
        Live2dModelComponentWrap.Register(L);
        LocalNotificationCSWrap.Register(L);
        LogUtilWrap.Register(L);
        LoopScrollViewWrap.Register(L);
        LuaEventBridgeWrap.Register(L);
        LuaUtilWrap.Register(L);
        // Its Register, defined in MainSceneCameraCtrlWrap, exposes ConstrainToMoveArea,
        // SetEnable, BoundaryName, sensitivity and smoothSpeed, with MonoBehaviour as the base
        // type.
        MainSceneCameraCtrlWrap.Register(L);
        ParticlesCtrlWrap.Register(L);
        SDKAndroidLoginManagerWrap.Register(L);
        SimpleLoadingWrap.Register(L);
        SlowMotionEffectWrap.Register(L);
        T4MObjSCWrap.Register(L);
        TextConfigLoaderWrap.Register(L);
        TouchEventBaseWrap.Register(L);
        TouchEventWrap.Register(L);
        TouchGestureEventWrap.Register(L);
        TouchManagerWrap.Register(L);
        UIDynamicGridWrap.Register(L);
        UIEventBaseWrap.Register(L);
        UIEventSenderWrap.Register(L);
        UILabelTextIDConfigWrap.Register(L);
        UIMangerWrap.Register(L);
        UIModelExhibitionWrap.Register(L);
        UIMouseClickWrap.Register(L);
        UIPathCtrlWrap.Register(L);
        UIScrollGalleryWrap.Register(L);
        UIScrollViewFitPosWrap.Register(L);
        UITableItemWrap.Register(L);
        UITextListWrap.Register(L);
        ValueAnimationWrap.Register(L);
        WebViewWrap.Register(L);
        ZenroZa_Game_CGameAppWrap.Register(L);
        ZenroZa_Game_LuaRaycastHitWrap.Register(L);
        ZenroZa_Game_SceneManagerWrap.Register(L);
        ZenroZa_Game_SingleSoilderComponentWrap.Register(L);
    }
}
