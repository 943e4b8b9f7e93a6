/*
 * Exposes the T4MObjSC component to Lua: Register hands LuaScriptMgr.RegisterLib a method table
 * and a table of getter/setter pairs under the name T4MObjSC, with MonoBehaviour as the base type.
 * Each accessor is a static callback that Lua runs with the target object at stack index 1.
 * GetTarget resolves that object and raises a Lua error when it is absent. Getters push one value
 * and return 1. Setters read the new value from index 3, assign it straight to the component and
 * return 0. Only Awake is callable as a method, and New always raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class T4MObjSCWrap
{
    /// <summary>
    /// Pushed by GetClassType whenever Lua asks for the wrapped class's type.
    /// </summary>
    static Type classType = typeof(T4MObjSC);

    /// <summary>
    /// Must run against a live Lua state before any Lua code touches T4MObjSC. The strings in both
    /// tables are the exact names Lua code uses, so renaming a C# member means changing its string
    /// and its delegates together.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Method table: Lua-visible names paired with callbacks. Lua_Eq is registered under __eq,
        // the metamethod name Lua's == operator looks up, and not under a callable method name.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Awake", Awake),
            new LuaMethod("New", _CreateT4MObjSC),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Field table: each entry pairs a getter and a setter under the name Lua reads and writes.
        // Every field here has both, so none is read-only from Lua. The converter each setter uses
        // (string, bool, number, array, Unity object, Color, Vector4) decides what the Lua side
        // must supply.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("ConvertType", get_ConvertType, set_ConvertType),
            new LuaField("EnabledLODSystem", get_EnabledLODSystem, set_EnabledLODSystem),
            new LuaField("ObjPosition", get_ObjPosition, set_ObjPosition),
            new LuaField("ObjLodScript", get_ObjLodScript, set_ObjLodScript),
            new LuaField("ObjLodStatus", get_ObjLodStatus, set_ObjLodStatus),
            new LuaField("MaxViewDistance", get_MaxViewDistance, set_MaxViewDistance),
            new LuaField("LOD2Start", get_LOD2Start, set_LOD2Start),
            new LuaField("LOD3Start", get_LOD3Start, set_LOD3Start),
            new LuaField("Interval", get_Interval, set_Interval),
            new LuaField("PlayerCamera", get_PlayerCamera, set_PlayerCamera),
            new LuaField("Mode", get_Mode, set_Mode),
            new LuaField("Master", get_Master, set_Master),
            new LuaField("enabledBillboard", get_enabledBillboard, set_enabledBillboard),
            new LuaField("BillboardPosition", get_BillboardPosition, set_BillboardPosition),
            new LuaField("BillInterval", get_BillInterval, set_BillInterval),
            new LuaField("BillStatus", get_BillStatus, set_BillStatus),
            new LuaField("BillMaxViewDistance", get_BillMaxViewDistance, set_BillMaxViewDistance),
            new LuaField("BillScript", get_BillScript, set_BillScript),
            new LuaField("enabledLayerCul", get_enabledLayerCul, set_enabledLayerCul),
            new LuaField("BackGroundView", get_BackGroundView, set_BackGroundView),
            new LuaField("FarView", get_FarView, set_FarView),
            new LuaField("NormalView", get_NormalView, set_NormalView),
            new LuaField("CloseView", get_CloseView, set_CloseView),
            new LuaField("Axis", get_Axis, set_Axis),
            new LuaField("LODbasedOnScript", get_LODbasedOnScript, set_LODbasedOnScript),
            new LuaField("BilBbasedOnScript", get_BilBbasedOnScript, set_BilBbasedOnScript),
            new LuaField("T4MMaterial", get_T4MMaterial, set_T4MMaterial),
            new LuaField("T4MMesh", get_T4MMesh, set_T4MMesh),
            new LuaField("TranslucencyColor", get_TranslucencyColor, set_TranslucencyColor),
            new LuaField("Wind", get_Wind, set_Wind),
            new LuaField("WindFrequency", get_WindFrequency, set_WindFrequency),
            new LuaField("GrassWindFrequency", get_GrassWindFrequency, set_GrassWindFrequency),
            new LuaField("ActiveWind", get_ActiveWind, set_ActiveWind),
            new LuaField("LayerCullPreview", get_LayerCullPreview, set_LayerCullPreview),
            new LuaField("LODPreview", get_LODPreview, set_LODPreview),
            new LuaField("BillboardPreview", get_BillboardPreview, set_BillboardPreview),
            new LuaField("T4MMaskTex2d", get_T4MMaskTex2d, set_T4MMaskTex2d),
            new LuaField("T4MMaskTexd", get_T4MMaskTexd, set_T4MMaskTexd),
        };

        // MonoBehaviour is passed as the base type, and the names in regs and fields become the
        // members Lua sees on T4MObjSC.
        LuaScriptMgr.RegisterLib(L, "T4MObjSC", typeof(T4MObjSC), regs, fields, typeof(MonoBehaviour));
    }

    /// <summary>
    /// The attribute marks the method as a native callback of the LuaCSFunction delegate type.
    /// Every callback in this class carries it, and any new accessor needs it as well.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateT4MObjSC(IntPtr L)
    {
        // Registered as New, but this always raises a Lua error. A Unity component cannot be built
        // with a constructor, so Lua code has to get a T4MObjSC from an existing GameObject.
        LuaDLL.luaL_error(L, "T4MObjSC class does not have a constructor function");
        // luaL_error raises the error instead of producing a result, so the 0 pushes nothing.
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the cached Type; the returned 1 tells Lua that one result is on the stack.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    // Resolves the object at stack index 1 and reports an error when it is missing
    static T4MObjSC GetTarget(IntPtr L, string member)
    {
        // Index 1 holds the object whose field is read or written. The cast turns a T4MObjSC into
        // the typed reference and a null into null, while a wrapped object of another class would
        // throw InvalidCastException.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        T4MObjSC obj = (T4MObjSC)o;

        // A null target always ends in a Lua error; the branch only chooses the message.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // Example: with a plain Lua table at index 1, reading Mode reports "unknown member
            // name Mode". With any other kind, such as nil or a number, it reports "attempt to
            // index Mode on a nil value", even when the value is not nil.
            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }

        // Every accessor dereferences this result directly, relying on luaL_error having already
        // raised the error for a null target.
        return obj;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ConvertType(IntPtr L)
    {
        // Each getter has the same shape: resolve the target, read the member, push it with the
        // overload for its type, and return 1 for the single result. The name string given to
        // GetTarget only feeds the error text.
        LuaScriptMgr.Push(L, GetTarget(L, "ConvertType").ConvertType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_EnabledLODSystem(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "EnabledLODSystem").EnabledLODSystem);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ObjPosition(IntPtr L)
    {
        // Array fields go through PushArray, so Lua receives the whole array as one value.
        // ObjLodScript, ObjLodStatus, BillboardPosition, BillStatus and BillScript take the same
        // path.
        LuaScriptMgr.PushArray(L, GetTarget(L, "ObjPosition").ObjPosition);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ObjLodScript(IntPtr L)
    {
        LuaScriptMgr.PushArray(L, GetTarget(L, "ObjLodScript").ObjLodScript);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ObjLodStatus(IntPtr L)
    {
        LuaScriptMgr.PushArray(L, GetTarget(L, "ObjLodStatus").ObjLodStatus);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_MaxViewDistance(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "MaxViewDistance").MaxViewDistance);
        // Pushes the float exactly as stored; it may differ slightly from the number last written,
        // because the setter narrows to float.
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LOD2Start(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "LOD2Start").LOD2Start);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LOD3Start(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "LOD3Start").LOD3Start);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Interval(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "Interval").Interval);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_PlayerCamera(IntPtr L)
    {
        // Pushes the Transform reference held in the field, so Lua works with the same scene
        // object the component uses.
        LuaScriptMgr.Push(L, GetTarget(L, "PlayerCamera").PlayerCamera);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Mode(IntPtr L)
    {
        // Pushed as an int. The matching setter drops fractions, so reading back after writing 2.5
        // from Lua gives 2.
        LuaScriptMgr.Push(L, GetTarget(L, "Mode").Mode);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Master(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "Master").Master);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_enabledBillboard(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "enabledBillboard").enabledBillboard);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BillboardPosition(IntPtr L)
    {
        LuaScriptMgr.PushArray(L, GetTarget(L, "BillboardPosition").BillboardPosition);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BillInterval(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "BillInterval").BillInterval);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BillStatus(IntPtr L)
    {
        LuaScriptMgr.PushArray(L, GetTarget(L, "BillStatus").BillStatus);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BillMaxViewDistance(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "BillMaxViewDistance").BillMaxViewDistance);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BillScript(IntPtr L)
    {
        LuaScriptMgr.PushArray(L, GetTarget(L, "BillScript").BillScript);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_enabledLayerCul(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "enabledLayerCul").enabledLayerCul);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BackGroundView(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "BackGroundView").BackGroundView);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_FarView(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "FarView").FarView);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_NormalView(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "NormalView").NormalView);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_CloseView(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "CloseView").CloseView);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Axis(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "Axis").Axis);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LODbasedOnScript(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "LODbasedOnScript").LODbasedOnScript);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BilBbasedOnScript(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "BilBbasedOnScript").BilBbasedOnScript);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_T4MMaterial(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "T4MMaterial").T4MMaterial);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_T4MMesh(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "T4MMesh").T4MMesh);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_TranslucencyColor(IntPtr L)
    {
        // Color is a struct, so Push receives a copy. Changing channels on the Lua side leaves the
        // component untouched until the value is written back through set_TranslucencyColor; Wind,
        // a Vector4, behaves the same way.
        LuaScriptMgr.Push(L, GetTarget(L, "TranslucencyColor").TranslucencyColor);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Wind(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "Wind").Wind);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_WindFrequency(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "WindFrequency").WindFrequency);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_GrassWindFrequency(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "GrassWindFrequency").GrassWindFrequency);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ActiveWind(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "ActiveWind").ActiveWind);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LayerCullPreview(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "LayerCullPreview").LayerCullPreview);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LODPreview(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "LODPreview").LODPreview);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_BillboardPreview(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "BillboardPreview").BillboardPreview);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_T4MMaskTex2d(IntPtr L)
    {
        // T4MMaskTex2d and T4MMaskTexd are separate fields with separate accessors, despite the
        // similar names.
        LuaScriptMgr.Push(L, GetTarget(L, "T4MMaskTex2d").T4MMaskTex2d);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_T4MMaskTexd(IntPtr L)
    {
        LuaScriptMgr.Push(L, GetTarget(L, "T4MMaskTexd").T4MMaskTexd);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ConvertType(IntPtr L)
    {
        // Each setter has the same shape: resolve the target from index 1, convert the value at
        // index 3, assign it, and return 0 because nothing is pushed. Index 2 is never read.
        T4MObjSC obj = GetTarget(L, "ConvertType");
        obj.ConvertType = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_EnabledLODSystem(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "EnabledLODSystem");
        // GetBoolean converts the value at index 3 to a C# bool; the other flag setters below use
        // the same call.
        obj.EnabledLODSystem = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ObjPosition(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "ObjPosition");
        // The array returned by GetArrayObject replaces the whole field in one assignment. Lua
        // cannot set a single element through this path.
        obj.ObjPosition = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ObjLodScript(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "ObjLodScript");
        obj.ObjLodScript = LuaScriptMgr.GetArrayObject<T4MLodObjSC>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ObjLodStatus(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "ObjLodStatus");
        // GetArrayNumber<int> reads the Lua array as int[]; BillStatus is filled the same way.
        obj.ObjLodStatus = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_MaxViewDistance(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "MaxViewDistance");
        // The Lua number is narrowed with a (float) cast, so a value such as 0.1 is stored as the
        // nearest float. The same cast applies to every float field below.
        obj.MaxViewDistance = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LOD2Start(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "LOD2Start");
        // No ordering among LOD2Start, LOD3Start and MaxViewDistance is enforced here; each value
        // is stored exactly as converted.
        obj.LOD2Start = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LOD3Start(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "LOD3Start");
        obj.LOD3Start = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Interval(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "Interval");
        obj.Interval = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_PlayerCamera(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "PlayerCamera");
        // GetUnityObject is given typeof(Transform) as the expected type, and the result is cast
        // to Transform. The Material, MeshFilter and Texture2D setters each pass their own type
        // the same way.
        obj.PlayerCamera = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Mode(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "Mode");
        // The (int) cast drops the fraction toward zero: 2.9 stores 2 and -2.9 stores -2. Master
        // and Axis are converted the same way.
        obj.Mode = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Master(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "Master");
        obj.Master = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_enabledBillboard(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "enabledBillboard");
        obj.enabledBillboard = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BillboardPosition(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BillboardPosition");
        obj.BillboardPosition = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BillInterval(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BillInterval");
        // BillInterval is stored independently of Interval; writing one leaves the other
        // unchanged.
        obj.BillInterval = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BillStatus(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BillStatus");
        obj.BillStatus = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BillMaxViewDistance(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BillMaxViewDistance");
        obj.BillMaxViewDistance = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BillScript(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BillScript");
        // Replaces the billboard script array in one assignment, like the other array setters.
        obj.BillScript = LuaScriptMgr.GetArrayObject<T4MBillBObjSC>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_enabledLayerCul(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "enabledLayerCul");
        obj.enabledLayerCul = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BackGroundView(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BackGroundView");
        // BackGroundView, FarView, NormalView and CloseView are set one at a time, and no ordering
        // among the four distances is checked.
        obj.BackGroundView = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_FarView(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "FarView");
        obj.FarView = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_NormalView(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "NormalView");
        obj.NormalView = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_CloseView(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "CloseView");
        obj.CloseView = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Axis(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "Axis");
        obj.Axis = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LODbasedOnScript(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "LODbasedOnScript");
        obj.LODbasedOnScript = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BilBbasedOnScript(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BilBbasedOnScript");
        obj.BilBbasedOnScript = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_T4MMaterial(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "T4MMaterial");
        // The Material reference is assigned as returned; this setter does not copy or instantiate
        // it.
        obj.T4MMaterial = (Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(Material));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_T4MMesh(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "T4MMesh");
        obj.T4MMesh = (MeshFilter)LuaScriptMgr.GetUnityObject(L, 3, typeof(MeshFilter));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_TranslucencyColor(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "TranslucencyColor");
        // GetColor reads a Color from index 3, and the struct is stored by value in the component.
        obj.TranslucencyColor = LuaScriptMgr.GetColor(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Wind(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "Wind");
        // GetVector4 reads all four components from index 3, and they replace the old Wind value
        // together.
        obj.Wind = LuaScriptMgr.GetVector4(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_WindFrequency(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "WindFrequency");
        obj.WindFrequency = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_GrassWindFrequency(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "GrassWindFrequency");
        obj.GrassWindFrequency = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ActiveWind(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "ActiveWind");
        obj.ActiveWind = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LayerCullPreview(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "LayerCullPreview");
        // The three preview flags, LayerCullPreview, LODPreview and BillboardPreview, are plain
        // bools written as given.
        obj.LayerCullPreview = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LODPreview(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "LODPreview");
        obj.LODPreview = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_BillboardPreview(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "BillboardPreview");
        obj.BillboardPreview = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_T4MMaskTex2d(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "T4MMaskTex2d");
        // Expects a Texture2D at index 3, matching the typeof passed to GetUnityObject;
        // T4MMaskTexd below follows the same pattern.
        obj.T4MMaskTex2d = (Texture2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(Texture2D));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_T4MMaskTexd(IntPtr L)
    {
        T4MObjSC obj = GetTarget(L, "T4MMaskTexd");
        obj.T4MMaskTexd = (Texture2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(Texture2D));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Awake(IntPtr L)
    {
        // Exactly one argument, the component itself, is required, as in obj:Awake(). A call with
        // a different count is rejected before Awake runs.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetUnityObjectSelf resolves index 1, with the type name passed for its error text. This
        // path does not go through GetTarget as the field accessors do.
        T4MObjSC obj = (T4MObjSC)LuaScriptMgr.GetUnityObjectSelf(L, 1, "T4MObjSC");
        // Runs the component's Awake from Lua, apart from any call Unity makes itself, so its work
        // happens again on each Lua call.
        obj.Awake();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        // Lua passes both operands of ==, so exactly two arguments are required.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as operator yields null for any value that is not a UnityEngine.Object, so two such
        // values compare as equal.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's overloaded ==, under which a destroyed object compares equal
        // to null. A destroyed component therefore equals any operand that resolved to null.
        bool equal = left == right;
        // Pushes one boolean and returns 1; Lua takes that value as the result of ==.
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
